/*
 * Declares sources for a local Guid, numeric ids and apply-order values.
 */
using System;

namespace DataAccess.Interfaces
{
    public interface IIdProvider
    {
        Guid GetLocalUniqueId();
        long GetId();
        long GetApplyOrder();
    }
}
