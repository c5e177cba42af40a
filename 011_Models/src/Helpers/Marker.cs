/*
 * Map marker model serialized with lower-case JSON names; the type, color, QR code and coordinate
 * string stay out of JSON.
 */
using System;
using Models.Enums;
using Newtonsoft.Json;

namespace Models.Helpers
{
    public class Marker
    {
        public Marker()
        {
            // Four slots are allocated so GetStart and GetEnd can read indexes 0 to 3 on a fresh
            // marker.
            Coordinates = new double[4];
        }

        [JsonProperty("coordinates")]
        public double[] Coordinates { get; set; }

        [JsonIgnore]
        public string CoordinatesString { get; set; }
        
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("category")]
        public long CategoryId { get; set; }

        [JsonProperty("localUniqueId")]
        public string LocalUniqueId { get; set; }

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("projectId")]
        public long ProjectId { get; set; }

        [JsonProperty("hierarchyId")]
        public long? HierarchyId { get; set; }

        [JsonIgnore]
        public ItemType Type { get; set; }
        
        [JsonIgnore]
        public string Color{ get; set; }
        
        [JsonIgnore]
        public string QrCode { get; set; }

        /// <summary>
        /// Equality compares only Title and CategoryId, so markers with different ids or
        /// coordinates still count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var marker = obj as Marker;
            return marker != null &&
                   Title == marker.Title &&
                   CategoryId == marker.CategoryId;
        }

        /// <summary>
        /// Hashing Title alone stays consistent with Equals, because equal markers share a title.
        /// </summary>
        public override int GetHashCode()
        {
            return Title.GetHashCode();
        }

        /// <summary>
        /// Slots 0 and 1 form the start point, and slots 2 and 3 the end; each call returns a new
        /// array.
        /// </summary>
        public double[] GetStart()
        {
            return new[] { Coordinates[0], Coordinates[1] };
        }

        public double[] GetEnd()
        {
            return new[] { Coordinates[2], Coordinates[3] };
        }
    }
}
