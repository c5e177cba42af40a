/*
 * Tutorial hint screens, each mapped to title and text localization keys.
 */
namespace Models.Enums
{
    public enum TutorialScreenType
    {
        DownloadProject,

        CreateInstance,

        AddMarker,

        SearchByQrCode,

        SyncYourData
    }
}
