/*
 * Empty or error states a screen can show, from no connection or results to missing photos,
 * markers, floor plans or hierarchy values.
 */
namespace Models.Service
{
    public enum ErrorDisplayDataType
    {
        None,

        NoInternetConnection,

        NoAssignedProjects,

        NoDownloadedProjects,

        NoSearchResult,

        NoQRCode,

        NoPhoto,

        NoMarker,

        UnassignedFloorplan,

        NoHierarchyValuesNoAdding,

        NoHierarchyValues,

        UnknownError,

        NoFloorPlan,

        NoInstances,

        NoQrCodeFound,
    }
}
