/*
 * Audit record for a hierarchy value: the shared audit fields plus the value's names and both
 * identifiers.
 */
namespace Models.Audit
{
    public class AuditHierarchyEntity : AuditBaseEntity
    {
        public string HierarchyValueName { get; set; }

        public string HierarchyName { get; set; }

        public long HierarchyValueId { get; set; }

        public string HierarchyValueLocalUniqueId { get; set; }
    }
}
