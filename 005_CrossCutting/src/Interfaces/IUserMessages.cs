/*
 * Shows user messages asynchronously: an alert, a confirmation that returns the user's bool
 * choice, and a snackbar. Every optional text defaults to null, and the snackbar's position flag
 * defaults to false.
 */
using System.Threading.Tasks;

namespace CrossCutting.Interfaces
{
    public interface IUserMessages
    {
        Task ShowAlertMessageAsync(string message, string title = null, string okText = null);

        Task<bool> ShowConfirmMessageAsync(string message, string title = null, string okText = null, string cancelText = null);

        Task ShowSnackbarMessageAsync(string message, bool isAboveFloatingButton = false);
    }
}
