// Stands in for Xam.Plugins.Messaging: there is no mail client here, so each mail is written to a
// folder of its own under the outbox of the data folder (RENTANIA_DATA), its attachments beside it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Plugin.Messaging
{
    public class EmailAttachment
    {
        public EmailAttachment(string filePath, string contentType)
        {
            FilePath = filePath;
            ContentType = contentType;
        }

        public string FilePath { get; }

        public string ContentType { get; }
    }

    public interface IEmailMessage
    {
        List<string> Recipients { get; }

        string Subject { get; }

        string Message { get; }

        List<EmailAttachment> Attachments { get; }
    }

    public class EmailMessage : IEmailMessage
    {
        public List<string> Recipients { get; } = new List<string>();

        public string Subject { get; set; }

        public string Message { get; set; }

        public List<EmailAttachment> Attachments { get; } = new List<EmailAttachment>();
    }

    public class EmailMessageBuilder
    {
        private readonly EmailMessage email = new EmailMessage();

        public EmailMessageBuilder To(string to)
        {
            email.Recipients.Add(to);
            return this;
        }

        public EmailMessageBuilder Subject(string subject)
        {
            email.Subject = subject;
            return this;
        }

        public EmailMessageBuilder Body(string body)
        {
            email.Message = body;
            return this;
        }

        public IEmailMessage Build() => email;
    }

    public interface IEmailTask
    {
        bool CanSendEmail { get; }

        void SendEmail(IEmailMessage email);
    }

    public interface IMessaging
    {
        IEmailTask EmailMessenger { get; }
    }

    public class OutboxEmailTask : IEmailTask
    {
        public static string OutboxFolder
        {
            get
            {
                var data = Environment.GetEnvironmentVariable("RENTANIA_DATA");
                if (string.IsNullOrEmpty(data))
                    data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RentaNia");
                return Path.Combine(data, "outbox");
            }
        }

        /// <summary>
        /// Always true here, where the plug-in answers from the device and gives false when no mail
        /// app can send.
        /// </summary>
        public bool CanSendEmail => true;

        public void SendEmail(IEmailMessage email)
        {
            var folder = Path.Combine(OutboxFolder, DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "mail.txt"),
                $"To: {string.Join(", ", email.Recipients)}\nSubject: {email.Subject}\n\n{email.Message}");
            foreach (var attachment in email.Attachments)
                File.Copy(attachment.FilePath, Path.Combine(folder, Path.GetFileName(attachment.FilePath)), true);
        }
    }

    public class CrossMessaging : IMessaging
    {
        public static IMessaging Current { get; } = new CrossMessaging();

        public IEmailTask EmailMessenger { get; } = new OutboxEmailTask();
    }
}
