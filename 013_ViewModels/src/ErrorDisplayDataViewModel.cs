/*
 * Drives an error panel that views bind to, holding whether it is shown, which error kind it
 * shows, and a localized header and description. InitializeErrorData maps an error kind to a pair
 * of text keys, looks both up through a language binder, then records the kind and shows the
 * panel. ResetErrorData hides the panel and clears its state. Every property has a private setter,
 * so these two methods are the only way the state changes, and each setter raises a change
 * notification only when the value actually differs.
 */
using Models.Service;
using MvvmCross.Localization;
using MvvmCross.ViewModels;

namespace ViewModels
{
    /// <summary>
    /// Error display data view model.
    /// </summary>
    public class ErrorDisplayDataViewModel : MvxViewModel
    {
        private bool isVisible;
        private ErrorDisplayDataType errorType;
        private string headerText;
        private string descriptionText;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        public bool IsVisible
        {
            get => isVisible;
            // The equality guard means bound views are notified only on a real change. Calling
            // InitializeErrorData twice in a row therefore raises IsVisible only the first time.
            private set
            {
                if (isVisible == value)
                {
                    return;
                }

                isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        /// <summary>
        /// Gets or sets the type of the error.
        /// </summary>
        /// <value>The type of the error.</value>
        public ErrorDisplayDataType ErrorType
        {
            get => errorType;
            private set
            {
                if (errorType == value)
                {
                    return;
                }

                errorType = value;
                RaisePropertyChanged(() => ErrorType);
            }
        }

        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        /// <value>The header text.</value>
        public string HeaderText
        {
            get => headerText;
            private set
            {
                // The static string.Equals compares ordinally and accepts null. A fresh instance
                // starts with a null field, so a first ResetErrorData still counts as a change:
                // null becomes empty and a notification fires.
                if (string.Equals(headerText, value))
                {
                    return;
                }

                headerText = value;
                RaisePropertyChanged(() => HeaderText);
            }
        }

        /// <summary>
        /// Gets or sets the description text.
        /// </summary>
        /// <value>The description text.</value>
        public string DescriptionText
        {
            get => descriptionText;
            private set
            {
                if (string.Equals(descriptionText, value))
                {
                    return;
                }

                descriptionText = value;
                RaisePropertyChanged(() => DescriptionText);
            }
        }

        /// <summary>
        /// Gets the text source.
        /// </summary>
        /// <value>The text source.</value>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        /// <summary>
        /// Initializes the with error data.
        /// </summary>
        /// <param name="errorDisplayDataType">Error display data type.</param>
        public void InitializeErrorData(ErrorDisplayDataType errorDisplayDataType)
        {
            // Only the listed kinds set text. Any other value, such as None, leaves HeaderText and
            // DescriptionText as they were, but still reaches the lines below, so it records the
            // kind and makes the panel visible.
            switch (errorDisplayDataType)
            {
                case ErrorDisplayDataType.NoInternetConnection:
                    SetHeaderAndDescriptionText("BadConnections", "NoConnectionErrorText");
                    break;
                case ErrorDisplayDataType.NoAssignedProjects:
                    SetHeaderAndDescriptionText("NoAssignedProjectsErrorHeader", "NoAssignedProjectsErrorText");
                    break;
                case ErrorDisplayDataType.NoDownloadedProjects:
                    SetHeaderAndDescriptionText("NoDownloadedProjectsErrorHeader", "NoDownloadedProjectsErrorText");
                    break;
                case ErrorDisplayDataType.NoSearchResult:
                    SetHeaderAndDescriptionText("NoSearchResultErrorHeader", "NoSearchResultErrorText");
                    break;
                case ErrorDisplayDataType.NoQRCode:
                    SetHeaderAndDescriptionText("NoQRCodeErrorHeader", "NoQRCodeErrorText");
                    break;
                case ErrorDisplayDataType.NoPhoto:
                    SetHeaderAndDescriptionText("NoPhotoErrorHeader", "NoPhotoErrorText");
                    break;
                case ErrorDisplayDataType.NoMarker:
                    SetHeaderAndDescriptionText("NoMarkerErrorHeader", "NoMarkerErrorText");
                    break;
                case ErrorDisplayDataType.UnassignedFloorplan:
                    SetHeaderAndDescriptionText("UnassignedFloorplanHeader", "UnassignedFloorplanText");
                    break;
                // This case and the next share one header key and differ only in their description
                // key.
                case ErrorDisplayDataType.NoHierarchyValuesNoAdding:
                    SetHeaderAndDescriptionText("NoHirerachyValuesErrorHeader", "NoHirerachyValuesNoAddingErrorText");
                    break;
                case ErrorDisplayDataType.NoHierarchyValues:
                    SetHeaderAndDescriptionText("NoHirerachyValuesErrorHeader", "NoHirerachyValuesErrorText");
                    break;
                case ErrorDisplayDataType.UnknownError:
                    // The description key here does not follow the header-plus-ErrorText pattern
                    // of most other cases. The same is true of the final case.
                    SetHeaderAndDescriptionText("UnknownErrorHeader", "UnknownException");
                    break;
                case ErrorDisplayDataType.NoFloorPlan:
                    SetHeaderAndDescriptionText("NoFloorPlanErrorHeader", "NoFloorPlanErrorText");
                    break;
                case ErrorDisplayDataType.NoInstances:
                    SetHeaderAndDescriptionText("NoInstancesHeader", "NoInstancesErrorText");
                    break;
                case ErrorDisplayDataType.NoQrCodeFound:
                    SetHeaderAndDescriptionText("NoQrCodeFoundHeader", "NoQrCodeFound");
                    break;
            }

            // The text is assigned before the kind and visibility. A view that reacts to IsVisible
            // becoming true therefore already finds the new header and description.
            ErrorType = errorDisplayDataType;
            IsVisible = true;
        }

        /// <summary>
        /// Resets the error data.
        /// </summary>
        public void ResetErrorData()
        {
            // This is the reverse of initialization. It sets the kind back to None and hides the
            // panel, then empties both texts, so the cleared text never shows on a visible panel.
            ErrorType = ErrorDisplayDataType.None;
            IsVisible = false;
            HeaderText = string.Empty;
            DescriptionText = string.Empty;
        }

        /// <summary>
        /// Each call to TextSource builds a new binder with empty namespace and type names, so both
        /// keys are resolved in that same unnamed scope. Whatever GetText returns is stored as-is,
        /// and the setters raise a notification only if it differs from the current text.
        /// </summary>
        private void SetHeaderAndDescriptionText(string headerKey, string textKey)
        {
            HeaderText = TextSource.GetText(headerKey);
            DescriptionText = TextSource.GetText(textKey);
        }
    }
}
