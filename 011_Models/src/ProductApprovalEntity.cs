/*
 * Stores one approval of a product, read from PascalCase JSON and linked to its product for
 * SQLite.
 */
using SQLiteNetExtensions.Attributes;
using Newtonsoft.Json;

namespace Models
{
    public class ProductApprovalEntity : ProjectReferencedBeanEntity
    {
        public ProductApprovalEntity()
        {
            
        }

        #region Properties
        [JsonProperty("ApprovalId")]
        public long ApprovalId { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("CategoryId")]
        public int CategoryId { get; set; }

        /// <summary>
        /// The foreign key ties ProductId to ProductsEntity. SQLiteNetExtensions fills Product from
        /// it when loading children, and JsonIgnore keeps Product out of JSON.
        /// </summary>
        [JsonProperty("ProductId"), ForeignKey(typeof(ProductsEntity))]
        public long ProductId { get; set; }

        [JsonIgnore, ManyToOne]
        public virtual ProductsEntity Product { get; set; }
        #endregion
    }
}
