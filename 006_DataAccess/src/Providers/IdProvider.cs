/*
 * Hands out thread-safe counters seeded from the current UTC tick count: ids fall from the negated
 * ticks and stay negative, apply orders climb from the ticks, and unique ids are random GUIDs.
 */
using System;
using System.Threading;
using DataAccess.Interfaces;

namespace DataAccess.Providers
{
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
            return Interlocked.Increment(ref lastApplyOrder);
        }

        public long GetId()
        {
            return Interlocked.Decrement(ref lastId);
        }

        public Guid GetLocalUniqueId() => Guid.NewGuid();
    }
}
