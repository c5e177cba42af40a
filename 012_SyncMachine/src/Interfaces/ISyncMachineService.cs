/*
 * Contract for the synchronization machine: commands are added asynchronously with a bool result,
 * Start begins processing, and callers can list the project ids syncing for a sync type.
 * SyncFinished carries SyncEventArgs when a sync ends, and SyncRestarted signals a restart.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using CrossCutting;
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using Models.Synchronization;
using Models.Synchronization.Commands;
using MvvmCross.Logging;
using System.Collections.Generic;
using Elteza.Metrics.Common;
using CrossCutting.Events;
using Models.Transactions;

namespace SyncMachine.Interfaces
{
    public interface ISyncMachineService
    {
        event EventHandler<SyncEventArgs> SyncFinished;
        event EventHandler SyncRestarted;
        Task<bool> AddAsync(SyncCommandEntity command);

        void Start();

        Task<List<long>> GetSyncingProjects(SyncType syncType);
    }
}
