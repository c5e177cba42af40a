/*
 * Holds fixed text labels for metrics: names of user actions and app events, names of values
 * attached to them, and error descriptions. Every member is a public const string, so the compiler
 * copies each value into any assembly that uses it. An assembly compiled against an older value
 * keeps that older text until it is rebuilt. The text, not the member name, is the value. Renaming
 * a member leaves that text unchanged, while editing a text changes the string that callers use.
 */
namespace CrossCutting.Constants
{
    public static class MetricsConstants
    {
        /// <summary>
        /// Action names mostly read "Click on …" for a user tap and "Finished …" for the matching
        /// end event, so most operations have a start and an end label.
        /// </summary>
        public const string EventNameLoadAssignedProject = "Click on Load Assigned Projects";

        public const string EventNameDownloadSelectedAssignedProject = "Click on Download Selected Assigned Projects";

        public const string EventNameRefreshAssignedProject = "Refreshed Assigned Projects";

        /// <summary>
        /// "Click on Sync All" and "Click on Sync All Projects" (EventNameSyncAllProjects) are
        /// separate strings, so callers using one are kept apart from callers using the other.
        /// </summary>
        public const string EventNameSyncAll = "Click on Sync All";

        public const string EventNameSyncOneProject = "Click on Sync One Project";

        public const string EventNameSyncAllProjects = "Click on Sync All Projects";

        public const string EventNameRemoveProject = "Click on Remove Project";

        public const string EventNameAddNewItem = "Click on Add New Item";

        /// <summary>
        /// The text says "Save New Item" although the member is named EventNameSaveItem. Callers
        /// get the text, whatever the name suggests.
        /// </summary>
        public const string EventNameSaveItem = "Click on Save New Item";

        public const string EventNameFinishedSyncingOneProject = "Finished Syncing One Project";

        public const string EventNameFinishedSyncingAllProject = "Finished Syncing All Project";

        public const string EventNameStartLoadingProjectDetail = "Click on Load Project Details";

        public const string EventNameFinishedLoadingProjectDetails = "Finished Loading Project Details";

        public const string EventNameFinishedLoadingAssignedProject = "Finished Loading Assigned Project";

        public const string EventNameFinishedRemovingProject = "Finished Removing Project";

        public const string EventNameFinishedSavingItem = "Finished Saving Item";

        public const string EventNameStartedApp = "Started App";

        public const string EventNameClosedApp = "Closed App";

        public const string EventNameStartedDeletingProject = "Started Deleting Project";

        /// <summary>
        /// These four share the prefixes "Started/Finished Saving Item Step:" and split the item
        /// save into an image step and an item step.
        /// </summary>
        public const string EventNameStartedSavingItemImage = "Started Saving Item Step: Saving Image";

        public const string EventNameFinishedSavingItemImage = "Finished Saving Item Step: Saving Image";

        public const string EventNameStartedSavingItemStep = "Started Saving Item Step: Saving Item";

        public const string EventNameFinishedSavingItemStep = "Finished Saving Item Step: Saving Item";

        public const string EventNameFinishedDeletingProject = "Finished Deleting Project";

        public const string EventNameInvalidCortexLicense = "Invalid Cortext License";

        public const string EventNameOffline = "Offline Attempt";

        /// <summary>
        /// From here the texts name values or outcomes rather than actions: a mode status, a
        /// duration, a count, a type or a success flag. They suit use as property labels next to an
        /// event.
        /// </summary>
        public const string PowerSafeModeStatus = "Power Safe Mode Status";

        public const string OfflineActivityName = "Offline Activity";

        public const string GetSurveyConfiguration = "Get Survey Configuration";

        /// <summary>
        /// The unit, milliseconds, exists only in this label. Nothing here converts or checks a
        /// number.
        /// </summary>
        public const string TimeElapsedInMilliSeconds = "Time Elapsed in milliseconds";

        public const string TotalItems = "Total Items";

        public const string ItemType = "Item Type";

        public const string PassedValidation = "Passed Validation";

        public const string SavedItemSuccessfully = "Saved Item Successfully";

        public const string SavedItemImageSuccessfully = "Saved Item Image Successfully";

        public const string ErrorSavingPenetration = "Error Saving Penetration";

        public const string ErrorSavingPenetrationImage = "Error Saving Penetration Image";

        public const string ItemChanged = "Item Changed";

        public const string SkippedUpdatingItemDueToSyncInProgress = "Skipped Saving Item due to Sync in Progress";

        public const string SavedItem = "Saved Item";

        /// <summary>
        /// Each sync-step label starts with "Finished Sync Step ", so every one marks the end of a
        /// step. No matching start labels exist for these steps.
        /// </summary>
        public const string EventNameFinishedSyncStepLoadProjectDetails = "Finished Sync Step Load Project Details";

        public const string EventNameFinishedSyncStepLoadOrInitTransaction = "Finished Sync Step Load/Init Transaction";

        public const string EventNameFinishedSyncStepProcessingTransaction = "Finished Sync Step Processing Transaction";

        public const string EventNameFinishedSyncStepCommittingTransaction = "Finished Sync Step Commiting Transaction";

        public const string EventNameFinishedSyncStepDownloadAndApplyDelta = "Finished Sync Step Download/Apply Delta";

        public const string EventNameFinishedSyncStepGetProjectDetails = "Finished Sync Step Get Project Details";

        /// <summary>
        /// Floor-plan error texts cover saving, the tile-file download, building the tiled layer
        /// and map, control setup, and metadata that is empty, negative or has invalid zoom values.
        /// </summary>
        public const string ErrorSavingFloorPlan = "Error Saving FloorPlan";

        public const string ErrorDownloadingMbtilesFloorPlan = "Error Downloading Mbtiles FloorPlan";

        public const string ErrorCreatingTiledLayer = "Error Creating Tiled Layer";

        public const string ErrorCreatingTiledMap = "Error Creating Tiled Map";

        public const string ErrorInitTiledFloorPlanControl = "Error Init Tiled FloorPlanControl";

        public const string ErrorInitFloorPlanSelectorControl = "Error Init Floor PlanSelectorControl";

        public const string ErrorReadEmptyTiledFloorPlanMetadata = "Error Read Empty Tiled FloorPlan Metadata";

        public const string ErrorNegativeValuesMetadata = "Error Negative Values Tiled FloorPlan Metadata";

        public const string ErrorInvalidZoomValuesMetadata = "Error Invalid Zoom Values Tiled FloorPlan Metadata";

        public const string ErrorRemovingSelectedMarker = "Error Removing Selected Marker";

        public const string ErrorSettingSelectedMarker = "Error Setting Selected Marker";

        public const string ErrorSettingMarkers = "Error Setting Marker";

        /// <summary>
        /// Camera-related labels: the chosen preview, texture and preview sizes, and the device
        /// model, which has the short text "Device".
        /// </summary>
        public const string EventSelectedCameraPreview = "Selected camera preview";

        public const string TextureSize = "Camera TextureView size";

        public const string PreviewSize = "Camera Preview size";

        public const string DeviceModel = "Device";

        public const string ErrorLowQualityCameraPreview = "Low quality camera preview";

        public const string ErrorSaveCroppedPhoto = "Failed to save edited photo";

        public const string SaveCroppedPhoto = "Edited photo saved successfully";

        public const string ErrorSetMarker = "Error Set Marker";

        /// <summary>
        /// The 10 MB figure appears only inside this text. It is not a number a caller can compare
        /// against, so a size limit set elsewhere would not change it.
        /// </summary>
        public const string EventImageExceedMaxSize = "Image exceed 10 MB size";

        public const string ImageSize = "Image size";

        public const string ErrorLaunchingCodeScanner = "Failed to configure code scanner";

        public const string ErrorDisposingCodeScanner = "Failed to dispose code scanner";

        /// <summary>
        /// Its text differs by one final letter from ErrorLicenseCheck's, so the two are distinct
        /// strings and can't be swapped without changing the output.
        /// </summary>
        public const string ErrorCheckingScannerValidation = "Failed to validate cortex license";

        public const string ErrorGetCameraCharacteristics = "Failed to get camera characteristics";

        /// <summary>
        /// The "Resolved … issue for user" texts describe a corrective step that has already run,
        /// not a failure.
        /// </summary>
        public const string EventSolvedAdditionalProductIssue = "Resolved additional product issue for user";

        public const string EventSolvedEmptyTransactionStatusIssue = "Resolved empty transaction status issue for user";

        public const string ErrorGetCameraApi = "Failed to get camera api level";

        public const string ErrorCloseCamera = "Failed to close camera";

        public const string ErrorUnexpectedSyncIssue = "Sync failed with unexpected error";

        public const string EventSuccessfulSync = "Sync successfully finished";

        public const string EventSyncConflict = "Sync finished with a conflict";

        public const string EventSyncUnassigndProject = "Sync finished for unassigned project";

        public const string ErrorFailedReadBase64File = "Failed to read a file in base64 format";

        public const string ErrorInitScanCodeControl = "Error Init ScanCodeControl";

        public const string ErrorLicenseCheck = "Failed to validate cortex licens";

        public const string LicenseStatus = "License Status Code";

        public const string ValidLicense = "Valid License";

        /// <summary>
        /// The text of each of these six is "Failed " followed by a handler-style name without
        /// spaces. Renaming a handler leaves the text unchanged.
        /// </summary>
        public const string ErrorTiledControlOnViewportInitialized = "Failed TiledControlOnViewportInitialized";

        public const string ErrorTiledControlOnPinClicked = "Failed TiledControlOnPinClicked";

        public const string ErrorViewportOnViewportChanged = "Failed ViewportOnViewportChanged";

        public const string ErrorTiledControlOnTouchMove = "Failed TiledControlOnTouchMove";

        public const string ErrorTiledControlOnTouchStarted = "Failed TiledControlOnTouchStarted";

        public const string ErrorTiledControlOnTouchEnded = "Failed TiledControlOnTouchEnded";

        public const string ErrorOpenUrl = "Failed open url";

        public const string ErrorOverrideRightBarButtonItems = "Error Override Right Bar Buttons";

        /// <summary>
        /// These two are full sentences rather than short labels. One gives advice to review the
        /// server load, the other explains why the upload step was skipped.
        /// </summary>
        public const string EventTrasnactionStatusOverridden = "Transaction has been overridden by local info. Review server load";

        public const string EventDataUploadSkippedDuringSync = "Project does not have local data to sync. Skipping Data upload step";

        public const string EventSyncDataUploadStarted = "Sync data upload step started";

        public const string ErrorBackupCreating = "Failed to generate a backup file";
    }
}
