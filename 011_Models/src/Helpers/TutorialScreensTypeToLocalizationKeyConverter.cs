/*
 * Extension methods mapping each TutorialScreenType to the localization keys for its hint title
 * and text. Both switches list every enum member; any value they don't handle, such as a newly
 * added member or an out-of-range cast, yields an empty string instead of an error.
 */
using Models.Enums;

namespace Models.Helpers
{
    public static class TutorialScreensTypeToLocalizationKeyConverter
    {
        /// <summary>
        /// Keys follow no single pattern: the QR and sync entries drop the word "Hint", e.g.
        /// SearchByQrCode gives SearchByQRTitle.
        /// </summary>
        public static string ToTitleKey(this TutorialScreenType type)
        {
            var result = string.Empty;
            switch (type)
            {
                case TutorialScreenType.DownloadProject:
                    result = "DownloadProjectHintTitle";
                    break;

                case TutorialScreenType.CreateInstance:
                    result = "CreateInstanceHintTitle";
                    break;

                case TutorialScreenType.AddMarker:
                    result = "AddMarkerHintTitle";
                    break;

                case TutorialScreenType.SearchByQrCode:
                    result = "SearchByQRTitle";
                    break;

                case TutorialScreenType.SyncYourData:
                    result = "SyncDataTitle";
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Mirrors ToTitleKey case by case, with Text in place of Title, e.g. SyncYourData gives
        /// SyncDataText.
        /// </summary>
        public static string ToTextKey(this TutorialScreenType type)
        {
            var result = string.Empty;
            switch (type)
            {
                case TutorialScreenType.DownloadProject:
                    result = "DownloadProjectHintText";
                    break;

                case TutorialScreenType.CreateInstance:
                    result = "CreateInstanceHintText";
                    break;

                case TutorialScreenType.AddMarker:
                    result = "AddMarkerHintText";
                    break;

                case TutorialScreenType.SearchByQrCode:
                    result = "SearchByQRText";
                    break;

                case TutorialScreenType.SyncYourData:
                    result = "SyncDataText";
                    break;

                default:
                    break;
            }

            return result;
        }
    }
}
