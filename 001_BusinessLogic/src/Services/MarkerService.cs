namespace BusinessLogic.Services
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using BusinessLogic.Interfaces;
    using DataAccess.Database.Repositories;
    using Models;
    using Models.Extensions;
    using Models.Helpers;

    public class MarkerService : IMarkerService
    {
        /// <summary>
        /// A marker needs exactly four coordinates; extra values in the string are ignored.
        /// </summary>
        private const int CoordinatesCount = 4;
        private readonly IPenetrationRepository penetrationRepository;
        private readonly IColorService colorService;
        /// <summary>
        /// The invariant culture keeps the decimal point as '.', because ',' separates the values
        /// in a coordinates string.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerService"/> class.
        /// </summary>
        public MarkerService(IPenetrationRepository penetrationRepository, IColorService colorService)
        {
            this.penetrationRepository = penetrationRepository;
            this.colorService = colorService;
        }

        public Marker GetMarkerFromPenetration(PenetrationEntity penetration, long? hierarchyId = null, bool isSelected = false)
        {
            Marker marker = null;
            if (penetration != null)
            {
                // A missing or unparsable coordinates string gives a null marker, which the caller
                // has to handle.
                marker = ParseCoordinatesStringToMarker(penetration.Coordinates, isSelected);
                if (marker != null)
                {
                    marker.CategoryId = penetration.CategoryId;
                    marker.Type = penetration.GetCategoryType();
                    marker.Title = penetration.PenetrationLabel;
                    marker.LocalUniqueId = penetration.LocalUniqueId;
                    // A missing id becomes 0 on the marker.
                    marker.Id = penetration.Id.GetValueOrDefault();
                    marker.ProjectId = penetration.ProjectId;
                    marker.HierarchyId = hierarchyId;
                }
            }

            return marker;
        }

        public Marker ParseCoordinatesStringToMarker(string coordinatesString, bool isSelected = false)
        {
            var coordinatesArray = ParseCoordinatesStringToCoordinates(coordinatesString);

            if (coordinatesArray == null)
            {
                return null;
            }

            return new Marker
            {
                Coordinates = coordinatesArray,
                Color = colorService.GetColor(ItemType.Penetration, null, isSelected),
            };
        }

        /// <summary>
        /// This method refreshes all the markers for a provided floorPlanId.
        /// It reads all the relevant (for the required floor plan id) penetrations from DB
        /// and builds all the relevant markers.
        /// </summary>
        /// <param name="floorPlanId">floor plan id</param>
        /// <returns> list of markers </returns>
        public async Task<List<Marker>> GetMarkersByFloorPlanIdAndHierarchyId(long floorPlanId, long? hierarchyId, List<long> activeCategoriesIds, long? penetrationId = null)
        {
            var result = await this.penetrationRepository.GetAllMarkers(floorPlanId, hierarchyId, activeCategoriesIds, penetrationId)
                .ConfigureAwait(false);

            // remove double markers (create and sync status), because we hit refresh sync ids midway sync
            result = this.GetMarkersDistinctMixed(result);

            var markers = new List<Marker>();
            foreach (var m in result)
            {
                var markerCoordinatesArray = this.ParseCoordinatesStringToCoordinates(m.CoordinatesString);
                // Markers whose coordinates cannot be parsed are skipped rather than failing the
                // whole list.
                if (markerCoordinatesArray != null)
                {
                    m.Coordinates = markerCoordinatesArray;
                    m.Type = PenetrationExtensions.CategoryToType(m.CategoryId);
                    m.Color = this.colorService.GetColor(m.Type, m.Color);
                    m.HierarchyId = hierarchyId;
                    markers.Add(m);
                }
            }

            return markers;
        }

        public string CreateFullCoordinatesString(Marker marker)
        {
            var coordinatesString = string.Empty;
            if (marker?.Coordinates != null)
            {
                // Example: {1.5, 2, 3.25, 4} becomes "1.5,2,3.25,4", which
                // ParseCoordinatesStringToCoordinates reads back unchanged.
                coordinatesString = string.Join(",", marker.Coordinates.Select(d => d.ToString(this.culture)));
            }

            return coordinatesString;
        }

        /// <summary>
        /// Distinct markers - first, inspect list, check if there are same elements (QR location)
        /// It's possible to have item with only one element (created or sync status).
        /// If item has more element, show one with more advanced status.
        /// If all elements are local and status "new" choose one with higher id.
        /// If all elements are synced and status "syncronized", choose one with lower id.
        /// </summary>
        private List<Marker> GetMarkersDistinctMixed(List<Marker> items)
        {
            List<Marker> result = new List<Marker>();
            var qrCodeGroups = items.GroupBy(x => x.QrCode);

            foreach (var qrCodeGroup in qrCodeGroups)
            {
                var groupedItems = qrCodeGroup.ToList();
                // Markers without a QR code are never merged, even if they look identical.
                if (string.IsNullOrWhiteSpace(qrCodeGroup.Key))
                {
                    result.AddRange(groupedItems);
                }
                else
                {
                    //// grouped by QRCode could have both locations - created and synced
                    //// some items(created local, but update_required) could be double.
                    //// update_required items are not saved in createdSet
                    var categoryGroups = groupedItems.GroupBy(x => x.CategoryId);
                    // Within one QR code, one marker is kept per category, so different categories
                    // sharing a code stay separate.
                    result.AddRange(categoryGroups.Select(x => this.GetEarliestItem(x)));
                }
            }

            return result.ToList();
        }

        private Marker GetEarliestItem(IGrouping<long, Marker> groupedByCategory)
        {
            var groupedList = groupedByCategory.ToList();

            if (groupedList.Count > 1)
            {
                // check if at least one remote create or change exists - choose the remote one
                if (groupedList.Any(x => x.Id > 0))
                {
                    // When a group mixes local (negative) and server (positive) ids, local entries
                    // are dropped; a zero id is neither and is removed along with them.
                    groupedList = groupedList.Where(x => x.Id > 0).ToList();
                }
            }

            // check if all items are local and status new - choose the item with higher id - created earlier
            // otherwise the items are remote - choose the item with lower id - created earlier
            long earliestId = groupedList.All(x => x.Id < 0) ? groupedList.Max(g => g.Id) : groupedList.Min(g => g.Id);

            return groupedList.FirstOrDefault(x => x.Id == earliestId);
        }

        /// <summary>
        /// Parses the coordinate string (which was recevied from server or UI) to a double[] array.
        /// We are expecting that the coordinates string will be in the format that is defined by the UI team, i.e: no commas
        /// and will contain only a points seperator charachter. MainApplication might receive a string from the US
        /// which can have commas instead of decimal point delimiter.
        /// </summary>
        /// <param name="coordinatesString">coordinates string</param>
        /// <returns> array of doubles that represents screen coordinates </returns>
        private double[] ParseCoordinatesStringToCoordinates(string coordinatesString)
        {
            if (!string.IsNullOrWhiteSpace(coordinatesString))
            {
                // Example: "0.1,0.2,0.3,0.4" gives four parts; "0,1" gives two and yields null.
                var coordinatesStringArray = coordinatesString.Split(',');

                if (coordinatesStringArray.Length < CoordinatesCount)
                {
                    return null;
                }

                // Parse string into coordinates according to the expected count
                double[] coors = new double[CoordinatesCount];
                for (int i = 0; i < CoordinatesCount; i++)
                {
                    // NumberStyles.Any together with the invariant culture accepts things such as
                    // leading signs, spaces and exponents, but not a comma as the decimal mark,
                    // since the comma was already consumed by the split.
                    if (double.TryParse(coordinatesStringArray[i], NumberStyles.Any, this.culture, out double coordinate))
                    {
                        coors[i] = coordinate;
                    }
                    else
                    {
                        return null;
                    }
                }

                return coors;
            }

            return null;
        }
    }
}
