/*
 * Bundles a Bean of created, updated and deleted lists for each synchronized entity type into one
 * JSON object. Most JSON keys match the property names, but ProductApprovalBean is read and
 * written as ApprovalBean, and floor plans travel under AttachmentBean. A bean absent from the
 * JSON stays null after deserialization, and so can any list inside a Bean, so consumers need to
 * check before iterating.
 */
using Newtonsoft.Json;

namespace Models
{
    public class BeansContainer
    {
        [JsonProperty("HierarchyValueBean")]
        public Bean<HierarchyValueEntity> HierarchyValueBean { get; set; }       



        /// <summary>
        /// Floor plans travel under the attachment name: the JSON key AttachmentBean carries
        /// FloorPlanEntity rows, which matches the AttachmentId keys used by penetrations, metadata
        /// and floor plan assignments.
        /// </summary>
        [JsonProperty("AttachmentBean")]
        public Bean<FloorPlanEntity> AttachmentBean { get; set; }

        /// <summary>
        /// Products attached to individual penetrations, kept separate from ProductBean, which
        /// carries ProductsEntity rows.
        /// </summary>
        [JsonProperty("AdditionalProductBean")]
        public Bean<PenetrationProductEntity> AdditionalProductBean { get; set; }

        /// <summary>
        /// All incoming penetration attributes values (from the Item attributes tables)
        /// </summary>
        [JsonProperty("AttributeValueBean")]
        public Bean<AttributeValueEntity> AttributeValueBean { get; set; }	

        /// <summary>
        /// All products marked for addition (created + updated)
        /// </summary>
        [JsonProperty("ProductBean")]
        public Bean<ProductsEntity> ProductBean { get; set; }

        /// <summary>
        ///Subproject
        /// </summary>
        [JsonProperty("SubProjectBean")]
        public Bean<SubProjectEntity> SubProjectBean { get; set; }

        /// <summary>
        /// All product categories (approvals) marked for addition (created + updated) 
        /// </summary>
        [JsonProperty("ApprovalBean")]
        public Bean<ProductApprovalEntity> ProductApprovalBean { get; set; }

        /// <summary>
        ///   All penetration attributes marked for addition (created + updated)
        /// </summary>
        [JsonProperty("ItemStdAttributeBean")]
        public Bean<PenetrationStandardAttributesEntity> ItemStdAttributeBean { get; set; }      
       

        [JsonProperty("ProjectBean")]
        public Bean<ProjectEntity> ProjectBean { get; set; }

        /// <summary>
        /// Penetration rows reference ids carried in AttachmentBean, ProductBean and
        /// HierarchyValueBean, and images, item attributes and additional products point back to
        /// them.
        /// </summary>
        [JsonProperty("PenetrationItemBean")]
        public Bean<PenetrationEntity> PenetrationItemBean { get; set; }

        [JsonProperty("ImageBean")]
        public Bean<PenetrationImageEntity> ImageBean { get; set; }

        /// <summary>
        /// Per-penetration attribute values, each tied to a row in ItemStdAttributeBean through its
        /// standard attribute id.
        /// </summary>
        [JsonProperty("ItemAttributeBean")]
        public Bean<PenetrationAttributeEntity> ItemAttributeBean { get; set; }

        [JsonProperty("AssignmentBean")]
        public Bean<Assignment> AssignmentBean { get; set; }

        [JsonProperty("ProjectHierarchyBean")]
        public Bean<HierarchyEntity> ProjectHierarchyBean { get; set; }

        [JsonProperty("ConditionalAttributeBean")]
        public Bean<ConditionalAttributeEntity> ConditionalAttributeBean { get; set; }

        [JsonProperty("ConditionalValueBean")]
        public Bean<ConditionalAttributeValueEntity> ConditionalValueBean { get; set; }

        /// <summary>
        /// Join rows linking hierarchy values from HierarchyValueBean to floor plans from
        /// AttachmentBean.
        /// </summary>
        [JsonProperty("FloorPlanAssignmentBean")]
        public Bean<FloorPlanAssignmentEntity> FloorPlanAssignmentBean { get; set; }
    }
}
