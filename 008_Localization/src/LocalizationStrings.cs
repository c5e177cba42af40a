/*
 * Defines the string keys that the app uses to look up localized texts, such as button captions,
 * error headers and bodies, permission prompts and page titles. Each key is a public const string,
 * and C# copies const values into every assembly that references them at compile time. A changed
 * value therefore reaches other assemblies only after they are rebuilt. Most values equal their
 * constant names, but a few do not, and a resource lookup only ever sees the value.
 */
namespace Localization
{
    /// <summary>
    /// Has only const members, which C# treats as static, so callers write
    /// LocalizationStrings.OkText and never need an instance.
    /// </summary>
    public class LocalizationStrings
    {
        /// <summary>
        /// Each value is the literal lookup key. Renaming a constant leaves lookups unchanged, but
        /// editing its string changes which resource entry is read.
        /// </summary>
        public const string OkText = "OkText";
        public const string AssignText = "AssignText";

        public const string BadConnections = "BadConnections";
        public const string NoConnectionErrorText = "NoConnectionErrorText";
        
        /// <summary>
        /// The header and the text are two distinct keys, so each one needs its own resource entry.
        /// </summary>
        public const string NoAssignedProjectsErrorHeader = "NoAssignedProjectsErrorHeader";
        public const string NoAssignedProjectsErrorText = "NoAssignedProjectsErrorText";
        
        public const string NoDownloadedProjectsErrorHeader = "NoDownloadedProjectsErrorHeader";
        public const string NoDownloadedProjectsErrorText = "NoDownloadedProjectsErrorText";

        public const string UnknownErrorHeader = "UnknownErrorHeader";
        /// <summary>
        /// The value is UnknownException, not the constant's name, so the resource entry must be
        /// keyed UnknownException. A search of the resources for UnknownErrorText will not find it.
        /// </summary>
        public const string UnknownErrorText = "UnknownException";

        public const string NoSearchResultErrorHeader = "NoSearchResultErrorHeader";
        public const string NoSearchResultErrorText = "NoSearchResultErrorText";

        /// <summary>
        /// NoQRCodeErrorHeader and the later NoQrCodeFoundHeader differ in spelling and casing.
        /// They are separate keys, not two names for one entry.
        /// </summary>
        public const string NoQRCodeErrorHeader = "NoQRCodeErrorHeader";
        public const string NoQRCodeErrorText = "NoQRCodeErrorText";

        public const string NoPhotoErrorHeader = "NoPhotoErrorHeader";
        public const string NoPhotoErrorText = "NoPhotoErrorText";

        public const string NoMarkerErrorHeader = "NoMarkerErrorHeader";
        public const string NoMarkerErrorText = "NoMarkerErrorText";

        public const string ProjectAttributesText = "ProjectAttributesText";
        public const string JobSiteAddressText = "JobSiteAddressText";
        public const string HierarchyLevelText = "HierarchyLevelText";

        /// <summary>
        /// The keys in this group spell Hirerachy exactly as written, and the resource entries must
        /// match that spelling character for character.
        /// </summary>
        public const string NoHirerachyValuesErrorHeader = "NoHirerachyValuesErrorHeader";
        public const string NoHirerachyValuesNoAddingErrorText = "NoHirerachyValuesNoAddingErrorText";
        public const string NoHirerachyValuesErrorText = "NoHirerachyValuesErrorText";

        public const string EmptySectionNameText = "EmptySectionNameText";
        public const string NewHierarchyTemplate = "NewHierarchyTemplate";
        public const string ValueMustBeUnique = "ValueMustBeUnique";

        public const string DownloadingFailedTitle = "DownloadingFailedTitle";

        public const string ConfirmDeleteProjectText = "ConfirmDeleteProjectText";
        public const string ConfirmDeleteProjectWithUnsyncDataText = "ConfirmDeleteProjectWithUnsyncDataText";

        public const string YesText = "YesText";
        public const string NoText = "NoText";

        /// <summary>
        /// These four keys are distinct strings. What each letter reads as in a given language
        /// comes from the resource entry, not from this class.
        /// </summary>
        public const string ItemCustomTypeLetter = "ItemCustomTypeLetter";
        public const string JointTypeLetter = "JointTypeLetter";
        public const string PenetrationTypeLetter = "PenetrationTypeLetter";
        public const string AnchorTypeLetter = "AnchorTypeLetter";

        public const string ItemsSortingTypeAZ = "ItemsSortingTypeAZ";
        public const string ItemsSortingTypeDate = "ItemsSortingTypeDate";
        public const string ItemsSortingTypeInstaller = "ItemsSortingTypeInstaller";
        public const string ItemsSortingTypeMainProduct = "ItemsSortingTypeMainProduct";

        public const string AllItemsLabel = "AllItemsLabel";
        /// <summary>
        /// Only the key is stored here. Any placeholder text that a pattern entry holds lives in
        /// the resource entry for ItemsCountPattern.
        /// </summary>
        public const string ItemsCountPattern = "ItemsCountPattern";

        public const string ItemsSortingLabel = "ItemsSortingLabel";
        public const string ItemsSortingAndroidTitle = "ItemsSortingAndroidTitle";


        /// <summary>
        /// The button keys are plain values with no shared prefix. Grouping them by name does not
        /// tie them together at lookup time.
        /// </summary>
        public const string SyncButtonText = "SyncButtonText";
        public const string DetailButtonText = "DetailButtonText";
        public const string RemoveButtonText = "RemoveButtonText";

        public const string ButtonNotNowText = "ButtonNotNowText";
        public const string ButtonSettingsText = "ButtonSettingsText";

        /// <summary>
        /// The permission title is one key shared in name only. Each camera, storage or external
        /// storage message is its own separate entry.
        /// </summary>
        public const string MessageNeedPermissionTitle = "MessageNeedPermissionTitle";
        public const string MessageNeedCameraPermissionText = "MessageNeedCameraPermissionText";
        public const string MessageNeedStoragePermissionText = "MessageNeedStoragePermissionText";
        public const string MessageNeedExternalStoragePermissionText = "MessageNeedExternalStoragePermissionText";

        public const string ButtonCancelText = "ButtonCancelText";
        public const string ButtonTryAgainText = "ButtonTryAgainText";
        /// <summary>
        /// "Elteza" is part of the key strings in this group, so the resource entries must use
        /// the same spelling.
        /// </summary>
        public const string NotEltezaQrCodeSearchText = "NotEltezaQrCodeSearchText";
        public const string NotEltezaQrCodeAddText = "NotEltezaQrCodeAddText";
        public const string NotEltezaQrCode = "NotEltezaQrCode";
        public const string NotEltezaQrCodeTitle = "NotEltezaQrCodeTitle";
        
        public const string NewItemHeader = "NewItemHeader";
        public const string ItemLabelPlaceholder = "ItemLabelPlaceholder";
        public const string Installer = "Installer";
        public const string DateOfCreationText = "DateOfCreationText";
        public const string Category = "Category";
        public const string MainProduct = "MainProduct";
        public const string Approval = "Approval";
        public const string AddProduct = "AddProduct";
        public const string Location = "Location";
        public const string PreInstall = "PreInstall";
        public const string PostInstall = "PostInstall";
        public const string AlertMaxImagesCount = "AlertMaxImagesCount";
        /// <summary>
        /// The key is spelled Asteriks as written, so the resource entry must use that exact
        /// spelling.
        /// </summary>
        public const string Asteriks = "Asteriks";
        public const string Gallery = "Gallery";
        public const string Camera = "Camera";
        public const string AttachmentLimitationTitle = "AttachmentLimitationTitle";
        public const string AttachmentLimitation = "AttachmentLimitation";

        public const string NoApprovals = "NoApprovals";
        public const string QrCodeNumber = "QrCodeNumber";
        /// <summary>
        /// SearchItemsCountPattern is a different key from ItemsCountPattern. Changing the text of
        /// one does not affect the other.
        /// </summary>
        public const string SearchItemsCountPattern = "SearchItemsCountPattern";

        public const string NoFloorPlanErrorHeader = "NoFloorPlanErrorHeader";
        public const string NoFloorPlanErrorText = "NoFloorPlanErrorText";

        public const string QrCodeErrorLength = "QrCodeErrorLength";

        public const string QrCodeConfirmAddMixedTitle = "QrCodeConfirmAddMixedTitle";
        public const string QrCodeConfirmAddMixedText = "QrCodeConfirmAddMixedText";

        public const string QrCodeHierarchyErrorTitle = "QrCodeHierarchyErrorTitle";
        public const string QrCodeHierarchyErrorText = "QrCodeHierarchyErrorText";

        public const string QrCodeDeleteFromMixedTitle = "QrCodeDeleteFromMixedTitle";
        public const string QrCodeDeleteFromMixedText = "QrCodeDeleteFromMixedText";

        public const string ChooseTheFloorPlanText = "ChooseTheFloorPlanText";
        public const string ConfirmRemoveMarkerText = "ConfirmRemoveMarkerText";
        public const string ItemsFloorsplanButtonText = "ItemsFloorsplanButtonText";
        public const string ChangeFloorPlanText = "ChangeFloorPlanText";
        public const string DeleteMarkerText = "DeleteMarkerText";

        public const string AddItem = "AddItem";
        public const string MoreThanMaxValue = "MoreThanMaxValue";
        public const string LeadingZero = "LeadingZero";

        public const string ProductTitle = "ProductTitle";

        /// <summary>
        /// As with the other Pattern keys, this constant only names the entry. Any format markers
        /// belong to the resource text.
        /// </summary>
        public const string QrCodeConflictErrorMessagePattern = "QrCodeConflictErrorMessagePattern";

        public const string NoInstancesHeader = "NoInstancesHeader";
        public const string NoInstancesErrorText = "NoInstancesErrorText";

        public const string ConfirmTurnOnMobileInternetText = "ConfirmTurnOnMobileInternetText";

        public const string LeaveConfirmationText = "LeaveConfirmationText";

        public const string UnassignedFloorplanText = "UnassignedFloorplanText";
        public const string UnassignedFloorplanHeader = "UnassignedFloorplanHeader";

        public const string LeaveConfirmationTitle = "LeaveConfirmationTitle";

        public const string ButtonLeaveText = "ButtonLeaveText";

        public const string ConfirmDataErasingText = "ConfirmDataErasingText";

        public const string ConfirmDataErasingTitle = "ConfirmDataErasingTitle";

        public const string ButtonAcceptText = "ButtonAcceptText";

        /// <summary>
        /// Despite the Url suffix, the constant holds only the key ReleaseNotesUrl, not an address.
        /// Whatever text the resource entry for that key holds is what a caller gets back.
        /// PrivacyPolicyUrl works the same way.
        /// </summary>
        public const string ReleaseNotesUrl = "ReleaseNotesUrl";
        public const string PrivacyPolicyUrl = "PrivacyPolicyUrl";
        
        public const string LaterText = "LaterText";
        public const string LicenseLimitationTitle = "LicenseLimitationTitle";
        public const string UpdateText = "UpdateText";
        public const string LicenseLimitation = "LicenseLimitation";

        public const string SaveAndCopyText = "SaveAndCopyText";
        public const string CopyText = "CopyText";
        public const string ValidationQuantityOfCopiesText = "ValidationQuantityOfCopiesText";
        public const string NotSelectedText = "NotSelectedText";

        public const string NoQrCodeFoundHeader = "NoQrCodeFoundHeader";
        /// <summary>
        /// The value is NoQrCodeFound, without the Text suffix that the constant name carries,
        /// while the header key matches its name. The resource entry must be keyed by the value.
        /// </summary>
        public const string NoQrCodeFoundText = "NoQrCodeFound";

        public const string LengthLessThanMaxLength = "LengthLessThanMaxLength";
        public const string AnchorDmcIsNotUnique = "AnchorDmcIsNotUnique";

        /// <summary>
        /// The key AnchorDmcIsNotUnique and this Pattern key are separate entries, so both must
        /// exist in the resources for both texts to localize.
        /// </summary>
        public const string AnchorDmcIsNotUniquePattern = "AnchorDmcIsNotUniquePattern";
        public const string AnchorDmcIsNotUniqueTitle = "AnchorDmcIsNotUniqueTitle";

        /// <summary>
        /// Length and Size map to LengthText and SizeText. Each value adds a Text suffix that the
        /// constant name lacks, so look up these entries in the resources by value.
        /// </summary>
        public const string Length = "LengthText";
        public const string Size = "SizeText";

        public const string GoOfflineText = "GoOfflineText";
        public const string GoOnlineText = "GoOnlineText";

        /// <summary>
        /// Material follows the same rule: the value is MaterialText, not Material.
        /// </summary>
        public const string Material = "MaterialText";

        public const string DmcScanError = "DmcScanError";

        public const string DmcInvalidError = "DmcInvalidError";

        public const string ProductWithArticleNotExist = "ProductWithArticleNotExist";

        /// <summary>
        /// The message and its title are separate keys, in the same way as the other Text and Title
        /// pairs.
        /// </summary>
        public const string ErrorApplyChangesUntilSync = "ErrorApplyChangesUntilSync";
        public const string ErrorApplyChangesUntilSyncTitle = "ErrorApplyChangesUntilSyncTitle";

        /// <summary>
        /// The on and off states use two keys rather than one shared key, so each needs its own
        /// translation.
        /// </summary>
        public const string OfflineModeOnText = "OfflineModeOnText";
        public const string OfflineModeOffText = "OfflineModeOffText";

        public const string SynchronizationUnavailable = "SynchronizationUnavailable";

        public const string ProjectsPageTitle = "ProjectsPageTitle";

        public const string DmcScanPageTitle = "DmcScanPageTitle";

        public const string QrPageTitle = "QrPageTitle";
        public const string LicensesText = "LicensesText";

        public const string ProjectDetailsText = "ProjectDetailsText";

        public const string QrCodeSearchResultTitle = "QrCodeSearchResultTitle";

        public const string SearchLabel = "SearchLabel";

        /// <summary>
        /// Any new key is added as another public const string. The compiler accepts duplicate
        /// values, so two constants with the same string would read the same resource entry without
        /// any warning.
        /// </summary>
        public const string SettingsPageText = "SettingsPageText";
    }
}
