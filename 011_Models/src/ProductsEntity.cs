/*
 * Stores one product, read from PascalCase JSON and kept in SQLite with its approvals and
 * penetrations as child lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class ProductsEntity : ProjectReferencedBeanEntity
    {
        /// <summary>
        /// Both child lists start empty, so a new product can be filled or iterated without null
        /// checks.
        /// </summary>
        public ProductsEntity()
        {
            ProductApprovalEntities = new List<ProductApprovalEntity>();
            PenetrationEntities = new List<PenetrationEntity>();
        }

        #region Properties
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("CategoryId")]
        public int CategoryId { get; set; }

        [JsonProperty("UserId")]
        public int UserId { get; set; }

		[JsonProperty("Deleted")]
		public bool IsDeleted { get; set; }

        [JsonProperty("ArticleNumber")]
        public string ArticleNumber { get; set; }

        /// <summary>
        /// Length and Size are kept as text and are not parsed here.
        /// </summary>
        [JsonProperty("Length")]
        public string Length { get; set; }

        [JsonProperty("Material")]
        public string Material { get; set; }

        [JsonProperty("Size")]
        public string Size { get; set; }

        /// <summary>
        /// SQLiteNetExtensions loads these OneToMany lists, and JsonIgnore leaves them out of JSON.
        /// ProductApprovalEntity.ProductId is the key that links each approval back to its product.
        /// </summary>
        [JsonIgnore, OneToMany]
        public virtual List<ProductApprovalEntity> ProductApprovalEntities { get; set; }

        [JsonIgnore, OneToMany]
        public virtual List<PenetrationEntity> PenetrationEntities { get; set; }
        #endregion
    }
}
