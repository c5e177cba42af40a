/*
 * States whether an audited item was newly created or updated.
 */
namespace Models.Audit
{
    public enum AuditItemStatus
    {
        Created,
        Updated,
    }
}
