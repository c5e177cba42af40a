/*
 * Sends the app's log files by email through the platform mail client, with device details as the
 * body. When no client can send, it posts a NoEmailClient error instead.
 */
using System.IO;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using Plugin.Messaging;

namespace CrossCutting.Services
{
    public class EmailService : IEmailService
    {
        private readonly ILocalStorageHelper localStorageHelper;
        private readonly INotificationQueue notificationQueue;
        private readonly IDeviceInfoService deviceInfoService;
        private readonly IMessaging messaging;

        public EmailService(ILocalStorageHelper localStorageHelper, INotificationQueue notificationQueue, IDeviceInfoService deviceInfoService, IMessaging messaging)
        {
            this.localStorageHelper = localStorageHelper;
            this.notificationQueue = notificationQueue;
            this.deviceInfoService = deviceInfoService;
            this.messaging = messaging;
        }

        public void SendLogsEmail()
        {
            // Without a mail client, nothing is built and only the error notification is posted.
            if (messaging.EmailMessenger.CanSendEmail)
            {
                var email = new EmailMessageBuilder()
                    .To("logs-support@mail.example")
                    .Subject($"{deviceInfoService.AppName} Logger File")
                    .Body(deviceInfoService.FullDeviceInfo)
                    .Build();

                // Attachments must be added before SendEmail, because the complete message is
                // handed to the client there.
                AddLogFilesToAttachments(email);
                messaging.EmailMessenger.SendEmail(email);
                // The return skips the NoEmailClient error that follows.
                return;
            }

            notificationQueue.SetError(ErrorState.NoEmailClient);
        }

        private void AddLogFilesToAttachments(IEmailMessage email)
        {
            // Every file in _logs is attached as text/plain whatever its extension. The folder
            // holds nothing until the log's first entry.
            Directory.CreateDirectory(localStorageHelper.FileFolderPath + "/_logs/");
            // The CreateDirectory call above keeps this from throwing when _logs does not exist
            // yet. The default search option lists top-level files only, so subfolders are not
            // attached.
            string[] allFiles = Directory.GetFiles(localStorageHelper.FileFolderPath + "/_logs/", "*");
            foreach (var file in allFiles)
            {
                email.Attachments.Add(new EmailAttachment(file, "text/plain"));
            }
        }
    }
}
