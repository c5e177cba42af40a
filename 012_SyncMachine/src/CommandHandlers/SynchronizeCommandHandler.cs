/*
 * Holds the injected services of the synchronize command handler and wraps single sync steps in
 * timing. Each private step method starts a Stopwatch, awaits one repository or service call keyed
 * by the command's ProjectId or by a transaction, stops the watch and sends a metrics event whose
 * one property is the elapsed milliseconds as text. The step methods share only the injected
 * services and read no mutable state, so none of them depends on another having run first, and
 * their order is chosen by their caller.
 */
using CrossCutting;
using CrossCutting.Exceptions;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using Elteza.Metrics.Common;
using Models;
using Models.Service;
using Models.Synchronization.Commands;
using Models.Transactions;
using MvvmCross.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using SyncMachine.Interfaces;

namespace SyncMachine.CommandHandlers
{
    [SuppressMessage("ReSharper", "LocalizableElement")]
    public partial class SynchronizeCommandHandler : ISynchronizeCommandHandler
    {
        private readonly ITransactionManagmentService transactionManagmentService;
        private readonly ISyncProjectsService syncProjectsService;
        private readonly IMvxLog logger;
        private readonly INotificationQueue notificationQueue;
        private readonly IProjectDetailsRepository projectDetailsRepository;
        private readonly IConflictHandler conflictHandler;
        private readonly IMetrics metrics;


        /// <summary>
        /// Stores each service exactly as passed, with no checks, so a null dependency only shows
        /// up when a step that uses it runs.
        /// </summary>
        public SynchronizeCommandHandler(
            ITransactionManagmentService transactionManagmentService,
            ISyncProjectsService syncProjectsService,
            IMvxLog logger,
            INotificationQueue notificationQueue,
            IProjectDetailsRepository projectDetailsRepository,
            IConflictHandler conflictHandler,
            IMetrics metrics)
        {
            this.transactionManagmentService = transactionManagmentService;
            this.syncProjectsService = syncProjectsService;
            this.logger = logger;
            this.metrics = metrics;
            this.notificationQueue = notificationQueue;
            this.projectDetailsRepository = projectDetailsRepository;
            this.conflictHandler = conflictHandler;
        }

        private async Task<ProjectDetailsEntity> GetProjectDetails(SyncCommandEntity command)
        {
            var projectDetailsWatch = new Stopwatch();
            projectDetailsWatch.Start();
            // Queries by ProjectId and returns the repository's result unchanged, including
            // whatever the repository yields when no row matches.
            var projectDetails = await projectDetailsRepository.GetAsync(x => x.ProjectId == command.ProjectId).ConfigureAwait(false);
            // Stopping before the event is built keeps the dictionary and the metrics call out of
            // the measured time.
            projectDetailsWatch.Stop();
            // The event is sent only after the awaited call completes. If the call throws, the
            // exception propagates, the watch is never stopped and no metric is recorded, and the
            // same holds for every step method here. A query taking 1.5 seconds is sent as the
            // string "1500".
            metrics.TrackEvent("Finished Sync Step Load Project Details", new Dictionary<string, string>() { { "Time Elapsed in milliseconds", projectDetailsWatch.ElapsedMilliseconds.ToString() } });
            return projectDetails;
        }

        private async Task DownloadAndApplyDelta(SyncCommandEntity command)
        {
            var deltaWatch = new Stopwatch();
            deltaWatch.Start();
            // Download and apply run inside one service call, so this metric times both together
            // and cannot separate them.
            await syncProjectsService.DownloadAndApplyDeltaAsync(command.ProjectId).ConfigureAwait(false);
            deltaWatch.Stop();
            metrics.TrackEvent("Finished Sync Step Download/Apply Delta", new Dictionary<string, string>() { { "Time Elapsed in milliseconds", deltaWatch.ElapsedMilliseconds.ToString() } });
        }

        private async Task CommitTransaction(TransactionEntity transaction)
        {
            var commitTransactionWatch = new Stopwatch();
            commitTransactionWatch.Start();
            await transactionManagmentService.CommitTransactionAsync(transaction).ConfigureAwait(false);
            commitTransactionWatch.Stop();
            metrics.TrackEvent("Finished Sync Step Commiting Transaction", new Dictionary<string, string>() { { "Time Elapsed in milliseconds", commitTransactionWatch.ElapsedMilliseconds.ToString() } });
        }

        private async Task ProcessingTransaction(TransactionEntity transaction)
        {
            var processingTransactionWatch = new Stopwatch();
            processingTransactionWatch.Start();
            await transactionManagmentService.ProcessingTransactionAsync(transaction).ConfigureAwait(false);
            processingTransactionWatch.Stop();
            metrics.TrackEvent("Finished Sync Step Processing Transaction", new Dictionary<string, string>() { { "Time Elapsed in milliseconds", processingTransactionWatch.ElapsedMilliseconds.ToString() } });
        }

        private async Task<TransactionEntity> LoadOrInitTransaction(SyncCommandEntity command, TransactionEntity transaction)
        {
            var loadOrInitTransactionWatch = new Stopwatch();
            loadOrInitTransactionWatch.Start();
            // The incoming transaction argument is overwritten, so callers must use the returned
            // entity, which the service supplies for the command's ProjectId.
            transaction = await transactionManagmentService.LoadOrInitTransaction(command.ProjectId).ConfigureAwait(false);
            loadOrInitTransactionWatch.Stop();
            metrics.TrackEvent("Finished Sync Step Load/Init Transaction", new Dictionary<string, string>() { { "Time Elapsed in milliseconds", loadOrInitTransactionWatch.ElapsedMilliseconds.ToString() } });
            return transaction;
        }

        private async Task LoadProjectDetails(SyncCommandEntity command)
        {
            var loadProjectWatch = new Stopwatch();
            loadProjectWatch.Start();
            await syncProjectsService.LoadProjectDetailsAsync(command.ProjectId).ConfigureAwait(false);
            loadProjectWatch.Stop();
            metrics.TrackEvent("Finished Sync Step Load Project Details", new Dictionary<string, string>() { { "Time Elapsed in milliseconds", loadProjectWatch.ElapsedMilliseconds.ToString() } });
        }
    }
}
