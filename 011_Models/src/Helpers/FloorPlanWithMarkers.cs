/*
 * Pairs one floor plan with its markers; the constructor gives a new instance an empty Markers
 * list rather than null.
 */
using System.Collections.Generic;

namespace Models.Helpers
{
    public class FloorPlanWithMarkers
    {
        public FloorPlanWithMarkers()
        {
            Markers = new List<Marker>();
        }
        public List<Marker> Markers { get; set; }

        public FloorPlanInfo FloorPlan { get; set; }
    }
}
