/*
 * Converts between penetrations, markers and coordinate strings. Markers for one floor plan are
 * fetched asynchronously and filtered by an optional hierarchy id, a list of active category ids
 * and an optional exceptPenetrationId.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;
using Models.Helpers;

namespace BusinessLogic.Interfaces
{
	public interface IMarkerService
	{
		Marker GetMarkerFromPenetration(PenetrationEntity penetration, long? hierarchyId = null, bool isSelected = false);

		Task<List<Marker>> GetMarkersByFloorPlanIdAndHierarchyId(
			long floorPlanId,
			long? hierarchyId,
			List<long> activeCategoriesIds,
			long? exceptPenetrationId = null);

		Marker ParseCoordinatesStringToMarker(string coordinates, bool isSelected = false);

		string CreateFullCoordinatesString(Marker marker);
	}
}
