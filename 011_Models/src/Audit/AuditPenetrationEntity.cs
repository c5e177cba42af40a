/*
 * Audit record for a penetration item: the shared audit fields plus its category, server id, label
 * and local unique id.
 */
namespace Models.Audit
{
    public class AuditPenetrationEntity : AuditBaseEntity
    {
        public long CategoryId { get; set; }

        public long PenetrationId { get; set; }

        public string PenetrationItemLabel { get; set; }

        public string PenetrationLocalUniqueId { get; set; }
    }
}
