/*
 * Stores a sync command of a given SyncType for a project; SQLite assigns Id by auto-increment on
 * insert.
 */
using System;
using SQLite;

namespace Models.Synchronization.Commands
{
    public class SyncCommandEntity : BaseEntity
    {
        #region Properties

        [PrimaryKey, AutoIncrement]
        public override long? Id { get; set; }

        public long ProjectId { get; set; }

        public SyncType Type { get; set; }

        #endregion
    }
}
