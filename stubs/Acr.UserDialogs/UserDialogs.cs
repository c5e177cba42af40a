// Stands in for Acr.UserDialogs: no screen here, so each dialog is written to the log and its
// default button (OK) is taken.
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);

        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
    }

    public partial class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            Trace.WriteLine($"Alert: {title} {message} [{okText}]");
            return Task.CompletedTask;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            Trace.WriteLine($"Confirm: {title} {message} [{okText}] [{cancelText}] -> {okText}");
            // Always answers true, as if OK were pressed; the library waits for the user's choice.
            return Task.FromResult(true);
        }
    }
}
