/*
 * Central record of one penetration. It links by foreign key to an optional floor plan, an
 * optional product and up to three hierarchy values, and it owns lists of images, attribute values
 * and additional products. Each hierarchy level is referenced both by a numeric id and by a local
 * unique id string, and child rows point back through PenetrationId and PenetrationLocalUniqueId.
 * Navigation properties are excluded from JSON, so only ids travel, and SQLite-Net Extensions
 * fills them when related rows are loaded.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.Collections.Generic;

namespace Models
{
    public class PenetrationEntity : SynchronizationProjectReferencedEntity
    {
        public PenetrationEntity()
        {
            // All three child lists start empty rather than null, so code can add to them on a new
            // penetration.
            this.PenetrationImages = new List<PenetrationImageEntity>();
            this.PenetrationAttributes = new List<PenetrationAttributeEntity>();
            this.PenetrationAdditionalProducts = new List<PenetrationProductEntity>();
        }

        [JsonProperty("PenetrationNumber")]
        public long PenetrationNumber { get; set; }

        [JsonProperty("Coordinates")]
        public string Coordinates { get; set; }

        /// <summary>
        /// Nullable, so a penetration can exist without a floor plan; it is serialized as
        /// AttachmentId.
        /// </summary>
        [JsonProperty("AttachmentId")]
        [ForeignKey(typeof(FloorPlanEntity))]
        public long? FloorPlanEntityId { get; set; }

        /// <summary>
        /// ApprovalId has no ForeignKey attribute, so, unlike ProductId, no navigation is built for
        /// it.
        /// </summary>
        [JsonProperty("ApprovalId")]
        public long? ApprovalId { get; set; }

        [JsonProperty("ProductId")]
        [ForeignKey(typeof(ProductsEntity))]
        public long? ProductId { get; set; }

        [JsonProperty("ProductName")]
        public string ProductName { get; set; }

        /// <summary>
        /// Three foreign keys target the same HierarchyValueEntity table, so each navigation below
        /// names its own key in ManyToOne; those names tell the library which key fills which
        /// level.
        /// </summary>
        [JsonProperty("HierLevel1Id")]
        [ForeignKey(typeof(HierarchyValueEntity))]
        public long? HierarchyLevelOneId { get; set; }

        [JsonProperty("HierLevel2Id")]
        [ForeignKey(typeof(HierarchyValueEntity))]
        public long? HierarchyLevelTwoId { get; set; }

        [JsonProperty("HierLevel3Id")]
        [ForeignKey(typeof(HierarchyValueEntity))]
        public long? HierarchyLevelThreeId { get; set; }

        /// <summary>
        /// String ids for the same three levels, paired with the numeric ids above.
        /// </summary>
        [JsonProperty("HierLevel1LocalUniqueId")]
        public string HierarchyLevel1LocalUniqueId { get; set; }

        [JsonProperty("HierLevel2LocalUniqueId")]
        public string HierarchyLevel2LocalUniqueId { get; set; }

        [JsonProperty("HierLevel3LocalUniqueId")]
        public string HierarchyLevel3LocalUniqueId { get; set; }

        [JsonProperty("QrCode")]
        public string QrCode { get; set; }

        [JsonProperty("LocalUniqueId")]
        public string LocalUniqueId { get; set; }

        [JsonProperty("CategoryId")]
        public long CategoryId { get; set; }

        /// <summary>
        /// Serialized as ItemLabel.
        /// </summary>
        [JsonProperty("ItemLabel")]
        public string PenetrationLabel { get; set; }

        [JsonProperty("UserId")]
        public int UserId { get; set; }

        /// <summary>
        /// An unnamed ManyToOne is enough here because FloorPlanEntityId is the only foreign key to
        /// FloorPlanEntity in this class.
        /// </summary>
        [JsonIgnore]
        [ManyToOne]
        public virtual FloorPlanEntity FloorPlanEntity { get; set; }

        [JsonIgnore]
        [ManyToOne(nameof(HierarchyLevelOneId))]
        public virtual HierarchyValueEntity HierarchyLevelOne { get; set; }

        [JsonIgnore]
        [ManyToOne(nameof(HierarchyLevelTwoId))]
        public virtual HierarchyValueEntity HierarchyLevelTwo { get; set; }

        [JsonIgnore]
        [ManyToOne(nameof(HierarchyLevelThreeId))]
        public virtual HierarchyValueEntity HierarchyLevelThree { get; set; }

        [JsonIgnore]
        [ManyToOne]
        public virtual ProductsEntity Product { get; set; }

        [JsonIgnore]
        [OneToMany]
        public List<PenetrationImageEntity> PenetrationImages { get; set; }

        [JsonIgnore]
        [OneToMany]
        public List<PenetrationAttributeEntity> PenetrationAttributes { get; set; }

        [JsonIgnore]
        [OneToMany]
        public List<PenetrationProductEntity> PenetrationAdditionalProducts { get; set; }
    }
}
