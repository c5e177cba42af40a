/*
 * Error kinds passed to INotificationQueue.SetError. No member has an explicit value, so each is
 * numbered by its position from 0 (SyncFailed is 0, ProjectUnassigned is 1). Adding a member in
 * the middle therefore shifts the number of every member after it.
 */
namespace CrossCutting.Enums
{
    public enum ErrorState
    {
        SyncFailed,
        ProjectUnassigned,
        BadConnections,
        BadConnectionsWithOffline,
        CompanyExpired,
        InactiveCompany,
        InvalidCredentials,
        AccountLocked,
        HierarchyValueIsNotUnique,
        UnknownException,
        DownloadingFailed,
        DeleteFailed,
        ErrorApplyChangesUntilSync,
        PenetrationLabelCanNotBeEmpty,
        PenetrationLabelIsNotUnique,
        NotEltezaQrCode,
        QrCodeLengthError,
        QrCodeMixedPenetration,
        QrCodeHierarchyError,
        QrCodeDeleteFromMixedPenetration,
        NoEmailClient,
        InvalidItemLabel,
        UnassignedFloorplan,
        NotEnoughSpace,
        MandatoryUpdate,
        AnchorDmcIsNotUnique,
        MainProductNotSelected,
        DmcCodeIsEmpty,
        DmcQrCodeInvalid,
        DmcQrCodeHaveInvalidArticle,
        SyncRequired,
        GeneralNetworkException,
        CopyingFailed,
        NotReady,
        // Named by the view models (013) and found nowhere else under another name.
        PenetrationChanges,
        CantPerformDueToSyncInProgress,
        ConnectionError,
        AuthenticationError,
        RefreshTokenExists,
        UploadPhotoNotMandatoryFileError
    }
}
