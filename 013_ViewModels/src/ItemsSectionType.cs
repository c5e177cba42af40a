/*
 * Enumerates three item section kinds, valued 0 through 2 by default.
 */
using System.Collections.Generic;

namespace ViewModels
{
    public enum ItemsSectionType
    {
        List,
        FloorPlans,
        Markers
    }
}
