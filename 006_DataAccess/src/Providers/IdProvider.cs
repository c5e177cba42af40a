using System;
using System.Threading;
using DataAccess.Interfaces;

namespace DataAccess.Providers
{
    /// <summary>
    /// Local ids are negative and count down from the negated start ticks, while apply orders are
    /// positive and count up from the start ticks.
    /// </summary>
    public class IdProvider : IIdProvider
    {
        private long lastId;
        private long lastApplyOrder;

        public IdProvider()
        {
            lastId = -DateTime.UtcNow.Ticks;
            lastApplyOrder = DateTime.UtcNow.Ticks;
        }

        public long GetApplyOrder()
        {
            // The increment is atomic, but the field is read again afterwards, so two threads
            // calling at once can both get the later value.
            Interlocked.Increment(ref lastApplyOrder);
            return lastApplyOrder;
        }

        public long GetId()
        {
            // Decrementing keeps every new id below the starting value, which is already negative.
            Interlocked.Decrement(ref lastId);
            return lastId;
        }

        public Guid GetLocalUniqueId() => Guid.NewGuid();
    }
}
