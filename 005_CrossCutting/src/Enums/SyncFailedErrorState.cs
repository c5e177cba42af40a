namespace CrossCutting.Enums
{
    /// <summary>
    /// The values are sync failure codes and must match the numbers received during sync, not an
    /// ordering; keep each value exactly as it is.
    /// </summary>
    public enum SyncFailedErrorState : int
    {
        DmcCodeAlredyExist = 102,
        QrCodeAlredyExisted = 211,
        ExceededMaximumOfItems = 400,
        UnsupportedCustomTypeAdding = 216,
        UnsupportedCustomTypeUpdating = 215,
        UnsyncedHierarchies = 410,
        ProjectInactive = 600,
        SubProjectInactive = 601,
        ProjectDeleted = 602,
        ProjectUnassigned = 700,
        // The sync code for it is not known; 404 ("not found") stands in for it.
        AdditionalProductNotFound = 404
    }
}
