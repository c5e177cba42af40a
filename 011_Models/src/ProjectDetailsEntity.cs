/*
 * Holds the detail record of a project as read from camelCase JSON and stored in SQLite. It is
 * linked one-to-one to its ProjectEntity through ProjectId. It carries address, client and contact
 * data, dates and flags, plus a local download marker.
 */
using System;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;

namespace Models
{
    public class ProjectDetailsEntity : BaseEntity
    {
        #region Properties

        [JsonProperty("address1")]
        public string Address1 { get; set; }

        [JsonProperty("address2")]
        public string Address2 { get; set; }

        [JsonProperty("applyOrder")]
        public long ApplyOrder { get; set; }

        [JsonProperty("building")]
        public string Building { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("clientContactNumber")]
        public string ClientContactNumber { get; set; }

        [JsonProperty("clientContactPerson")]
        public string ClientContactPerson { get; set; }

        [JsonProperty("clientName")]
        public string ClientName { get; set; }

        [JsonProperty("comments")]
        public string Comments { get; set; }

        [JsonProperty("companyId")]
        public long CompanyId { get; set; }

        [JsonProperty("contactNumber")]
        public string ContactNumber { get; set; }

        [JsonProperty("contactPerson")]
        public string ContactPerson { get; set; }

        /// <summary>
        /// CreatedDate and UpdatedDate are DateTimeOffset, so an offset read from JSON is kept with
        /// each value.
        /// </summary>
        [JsonProperty("createdDate")]
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Deleted and Status are separate flags, and nothing here keeps them consistent.
        /// </summary>
        [JsonProperty("deleted")]
        public bool Deleted { get; set; }

        [JsonProperty("hierarchyValueEditable")]
        public bool HierarchyValueEditable { get; set; }

        /// <summary>
        /// ProjectId is both read from JSON and used as the foreign key from which
        /// SQLiteNetExtensions fills the one-to-one Project. JsonIgnore keeps Project out of JSON.
        /// </summary>
        [JsonProperty("projectId"), ForeignKey(typeof(ProjectEntity))]
        public long ProjectId { get; set; }

        [JsonIgnore, OneToOne]
        public virtual ProjectEntity Project { get; set; }

        [JsonProperty("projectName")]
        public string ProjectName { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("status")]
        public bool Status { get; set; }

        [JsonProperty("subContractor")]
        public string SubContractor { get; set; }

        [JsonProperty("updatedDate")]
        public DateTimeOffset UpdatedDate { get; set; }

        [JsonProperty("userId")]
        public long UserId { get; set; }

        [JsonProperty("version")]
        public long Version { get; set; }

        [JsonProperty("zip")]
        public string Zip { get; set; }

        /// <summary>
        /// IsDownloaded is skipped by JSON in both directions, so server data never sets it.
        /// </summary>
        [JsonIgnore]
        public bool IsDownloaded { get; set; }

        #endregion
    }
}
