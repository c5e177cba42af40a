/*
 * Shared audit fields for hierarchy and penetration audit records, such as comments, device data,
 * status, user id and uuid, layered on the synchronization project-referenced base.
 */
using Models.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Audit
{
    public class AuditBaseEntity : SynchronizationProjectReferencedEntity
    {
        public string Comments { get; set; }

        public string Info { get; set; }

        public string MobileLocalDate { get; set; }

        public string DeviceType { get; set; }

        /// <summary>
        /// Status is read and written as its enum name, "Created" or "Updated", not as the number 0
        /// or 1.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public AuditItemStatus Status { get; set; }

        public long UserId { get; set; }

        public string Uuid { get; set; }
    }
}
