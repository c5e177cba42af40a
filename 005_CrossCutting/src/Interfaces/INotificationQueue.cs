/*
 * Notification hub for the app. The SetError overloads take an ErrorState or a
 * SyncFailedErrorState, optionally with project, item or QR-code context. The SetInfo overloads
 * take an InfoState with optional project or sub-project details. ErrorOccurredEvent and
 * InfoOccurredEvent deliver the matching event args. ErrorEventArgs here comes from
 * CrossCutting.Events, and SubProjectInfo comes from Models.Helpers.
 */
using CrossCutting.Enums;
using CrossCutting.Events;
using Models.Helpers;
using System;

namespace CrossCutting.Interfaces
{
    public interface INotificationQueue
    {
        event EventHandler<ErrorEventArgs> ErrorOccurredEvent;

        event EventHandler<InfoEventArgs> InfoOccurredEvent;

        void SetError(ErrorState error);

        void SetError(ErrorState error, long projectId, string projectName);

        void SetError(ErrorState error, string penetrationtName, string qrCode);

        void SetError(SyncFailedErrorState syncFailedErrorState);

        void SetError(SyncFailedErrorState syncFailedErrorState, string errorItemName, string errorItemCategoryName);

        void SetError(SyncFailedErrorState syncFailedErrorState, long projectId, string projectName);

        void SetInfo(InfoState info, long projectId, string projectName);

        void SetInfo(InfoState info, SubProjectInfo subProjectInfo, long projectId);

        void SetInfo(InfoState info);

        void ShowMessageIfExists();
    }
}
