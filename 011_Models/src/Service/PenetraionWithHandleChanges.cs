/*
 * Pairs a penetration entity with a flag telling whether it changed.
 */
namespace Models.Service
{
    public class PenetraionWithHandleChanges
    {
        public PenetrationEntity Penetration { get; set; }

        public bool IsItemChanged { get; set; }
    }
}
