/*
 * Adds creation and last-update timestamps to the id and version inherited through VersionedEntity
 * and BaseEntity.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System;

namespace Models
{
    public class BaseBeanEntity : VersionedEntity
    {     
        [JsonProperty("UpdatedDate")]
        public DateTime UpdatedDate { get; set; }

        [JsonProperty("CreatedDate")]
        public DateTime CreatedDate { get; set; }
    }
}
