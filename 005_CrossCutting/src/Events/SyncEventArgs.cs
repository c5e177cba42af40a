/*
 * Event payload that names a project id and a SyncType; unlike the error and info payloads, it
 * derives straight from EventArgs.
 */
using System;
using Models.Synchronization.Commands;

namespace CrossCutting.Events
{
    public class SyncEventArgs : EventArgs
    {
        public SyncEventArgs(long projectId, SyncType syncType)
        {
            ProjectId = projectId;
            SyncType = syncType;
        }

        public long ProjectId { get; set; }

        public SyncType SyncType { get; set; }
    }
}
