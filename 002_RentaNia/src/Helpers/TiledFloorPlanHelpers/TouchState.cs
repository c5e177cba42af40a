/*
 * Lists three touch stages, start, dragging and end, for the tiled floor plan helpers.
 */
namespace RentaNia.Helpers.TiledFloorPlanHelpers
{
    public enum TouchState
    {
        Start,

        Dragging,

        End
    };
}
