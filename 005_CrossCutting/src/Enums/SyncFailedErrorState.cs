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
        AdditionalProductNotFound = 404,
        // Named by the view models' error texts (013); their sync codes are not known, so they
        // take the numbers after the highest known code.
        PermissionError = 701,
        ConflictError = 702,
        LicenseLimitUserExceeded = 703,
        ProjectHasNotLoadedPhotos = 704,
        ProjectHasOrphanedData = 705,
        ProjectHasUnexpectedType = 706,
        ProjectHasUnexpectedVersion = 707,
        ProjectHasUnknownOrphanedData = 708
    }
}
