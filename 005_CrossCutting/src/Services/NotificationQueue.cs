/*
 * Buffers error and info notifications in two thread-safe FIFO queues and delivers them through
 * events. Each Set call enqueues a payload and then drains its queue, raising the event once per
 * item on the caller's thread. When the event has no subscriber, items stay queued until a handler
 * attaches and ShowMessageIfExists or a later Set call drains them, so nothing raised before
 * subscription is lost. Errors and infos are drained separately, so their relative order is not
 * kept.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Interfaces;
using Models.Helpers;

namespace CrossCutting.Services
{
    public class NotificationQueue : INotificationQueue
    {
        /// <summary>
        /// The queues are declared as the base payload types, so subclasses such as
        /// ProjectsErrorEventArgs come through unchanged and handlers can test for the exact type.
        /// </summary>
        private readonly ConcurrentQueue<Events.ErrorEventArgs> errorQueue = new ConcurrentQueue<Events.ErrorEventArgs>();
        private readonly ConcurrentQueue<InfoEventArgs> infoQueue = new ConcurrentQueue<InfoEventArgs>();

        /// <summary>
        /// The fully qualified Events.ErrorEventArgs avoids a clash with System.IO.ErrorEventArgs,
        /// since System is imported.
        /// </summary>
        public event EventHandler<Events.ErrorEventArgs> ErrorOccurredEvent;

        public event EventHandler<InfoEventArgs> InfoOccurredEvent;

        public void SetError(ErrorState error)
        {
            errorQueue.Enqueue(new Events.ErrorEventArgs(error));
            ShowErrorIfExist();
        }

        public void SetError(ErrorState error, long projectId, string projectName)
        {
            errorQueue.Enqueue(new ProjectsErrorEventArgs(projectId, projectName, error));
            ShowErrorIfExist();
        }

        /// <summary>
        /// Builds a QrCodeValidationErrorEventArgs from the penetration name and the QR code.
        /// </summary>
        public void SetError(ErrorState error, string penetrationtName, string qrCode)
        {
            errorQueue.Enqueue(new QrCodeValidationErrorEventArgs(penetrationtName, qrCode, error));
            ShowErrorIfExist();
        }

        /// <summary>
        /// The sync-failure overloads always set ErrorState.SyncFailed; only the
        /// SyncFailedErrorState detail comes from the caller.
        /// </summary>
        public void SetError(SyncFailedErrorState syncFailedErrorState)
        {
            errorQueue.Enqueue(new SyncFailedErrorEventArgs(ErrorState.SyncFailed, syncFailedErrorState));
            ShowErrorIfExist();
        }

        public void SetError(SyncFailedErrorState syncFailedErrorState, string errorItemName, string errorItemCategoryName)
        {
            errorQueue.Enqueue(
                new SyncFailedErrorEventArgs(ErrorState.SyncFailed, syncFailedErrorState, errorItemName, errorItemCategoryName));
            ShowErrorIfExist();
        }

        /// <summary>
        /// Produces a ProjectSyncFailedErrorEventArgs, so handlers see both the project fields and
        /// the sync detail.
        /// </summary>
        public void SetError(SyncFailedErrorState syncFailedErrorState, long projectId, string projectName)
        {
            errorQueue.Enqueue(
                new ProjectSyncFailedErrorEventArgs(projectId, projectName, ErrorState.SyncFailed, syncFailedErrorState));
            ShowErrorIfExist();
        }

        public void SetInfo(InfoState info, long projectId, string projectName)
        {
            infoQueue.Enqueue(new ProjectsNameInfoEventArgs(projectId, projectName, info));
            ShowInfoIfExist();
        }
        /// <summary>
        /// The sub-project data is attached through the initializer, because the payload's
        /// constructor does not take it.
        /// </summary>
        public void SetInfo(InfoState info, SubProjectInfo subProjectInfo, long projectId)
        {
            var eventArgs = new SubProjectInfoEventArgs(info, projectId)
            {
                SubProjectInfo = subProjectInfo
            };

            infoQueue.Enqueue(eventArgs);
            ShowInfoIfExist();
        }

        public void SetInfo(InfoState info)
        {
            infoQueue.Enqueue(new InfoEventArgs(info));
            ShowInfoIfExist();
        }

        /// <summary>
        /// Call this after attaching handlers to flush anything queued while no one was listening.
        /// </summary>
        public void ShowMessageIfExists()
        {
            ShowErrorIfExist();
            ShowInfoIfExist();
        }

        private void ShowErrorIfExist()
        {
            // The subscriber check runs on every loop pass, so if a handler detaches mid-drain,
            // the remaining items stay queued.
            while (errorQueue.Any() && ErrorOccurredEvent != null)
            {
                // TryDequeue can fail if another thread took the item first; the loop then
                // re-checks and goes on.
                if (errorQueue.TryDequeue(out Events.ErrorEventArgs message))
                {
                    ErrorOccurredEvent?.Invoke(this, message);
                }
            }
        }

        private void ShowInfoIfExist()
        {
            // Same drain rule as for errors: it keeps going while items and a subscriber both
            // exist.
            while (infoQueue.Any() && InfoOccurredEvent != null)
            {
                if (infoQueue.TryDequeue(out InfoEventArgs message))
                {
                    InfoOccurredEvent?.Invoke(this, message);
                }
            }
        }
    }
}
