/*
 * Stores a project transaction with its expiry time and whether it was committed.
 */
using System;
using Newtonsoft.Json;

namespace Models.Transactions
{
    public class TransactionEntity : BaseEntity
    {
        #region Properties

        public long ProjectId { get; set; }

        public DateTime Expires { get; set; }

        public bool IsCommited { get; set; }

        #endregion
    }
}
