/*
 * Stores a project as read from PascalCase JSON and kept in SQLite, owning lists of standard
 * attributes, products, floor plans and hierarchies.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class ProjectEntity : BaseBeanEntity
    {
        /// <summary>
        /// All four child lists start empty, so a new project can be iterated without null checks.
        /// </summary>
        public ProjectEntity()
        {
            PenetrationStandardAttributes = new List<PenetrationStandardAttributesEntity>();
            Products = new List<ProductsEntity>();
            FloorPlans = new List<FloorPlanEntity>();
            Hierarchies = new List<HierarchyEntity>();
        }

        #region Properties
        /// <summary>
        /// The base Id is overridden so that the JSON "ProjectId" becomes the SQLite primary key.
        /// Because it has no AutoIncrement, the key comes from that value or from the caller.
        /// </summary>
        [JsonProperty("ProjectId"), PrimaryKey]
        public override long? Id { get; set; }

        [JsonProperty("ProjectName")]
        public string ProjectName { get; set; }

        [JsonProperty("Building")]
        public string Building { get; set; }

        [JsonProperty("Status")]
        public bool Status { get; set; }

        [JsonProperty("HierarchyValueEditable")]
        public bool HierarchyValueEditable { get; set; }

        [JsonProperty("UserId")]
        public int UserId { get; set; }

        [JsonProperty ("IsDeleted")]
        public bool IsDeleted { get; set; }

		[JsonProperty ("CompanyId")]
		public long CompanyId { get; set; }

		/// <summary>
		/// LocalCreatedDate is skipped by JSON, so only local code sets it.
		/// </summary>
		[JsonIgnore]
		public DateTime LocalCreatedDate { get; set; }

        [JsonIgnore, OneToMany]
        public List<PenetrationStandardAttributesEntity> PenetrationStandardAttributes { get; set; }
          
        [JsonIgnore, OneToMany]
        public List<ProductsEntity> Products { get; set; }
           
        [JsonIgnore, OneToMany]
        public List<FloorPlanEntity> FloorPlans { get; set; }
           
        [JsonIgnore, OneToMany]
        public List<HierarchyEntity> Hierarchies { get; set; }
		#endregion
    }
}
