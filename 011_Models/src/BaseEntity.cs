/*
 * Root of the models: a nullable Id used as the SQLite primary key.
 */
using Newtonsoft.Json;
using SQLite;

namespace Models
{
    public abstract class BaseEntity
    {
        [JsonProperty("Id")]
        [PrimaryKey]
        public virtual long? Id { get; set; }
    }
}
