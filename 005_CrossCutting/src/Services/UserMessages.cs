/*
 * Shows alerts, confirmations and snackbars, letting only one dialog and one snackbar be on screen
 * at a time. Two static semaphores are shared by every instance, so callers anywhere in the app
 * wait their turn. Display errors are logged and swallowed, so callers never see an exception from
 * these methods.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using CrossCutting.Interfaces;
using MvvmCross.Logging;

namespace CrossCutting.Services
{
    public class UserMessages : IUserMessages
    {
        /// <summary>
        /// Dialogs and snackbars use separate semaphores, so a snackbar can appear while a dialog
        /// is open, but never two of the same kind.
        /// </summary>
        private static readonly SemaphoreSlim DialogsSemaphoreSlim = new SemaphoreSlim(1, 1);
        private static readonly SemaphoreSlim SnackbarsSemaphoreSlim = new SemaphoreSlim(1, 1);

        private readonly IUserDialogs dialogs;
        private readonly ICrossSnackbar crossSnackbar;
        private readonly IMvxLog log;

        public UserMessages(IUserDialogs dialogs, ICrossSnackbar crossSnackbar, IMvxLog log)
        {
            this.dialogs = dialogs;
            this.crossSnackbar = crossSnackbar;
            this.log = log;
        }

        public async Task ShowAlertMessageAsync(string message, string title = null, string okText = null)
        {
            await DialogsSemaphoreSlim.WaitAsync();
            try
            {
                // The semaphore is held until the user dismisses the alert, so queued callers wait
                // for that.
                await dialogs.AlertAsync(message, title, okText);
            }
            catch (Exception ex)
            {
                log.Error($"{nameof(UserMessages)} Error while attempting to show a alert message: {ex.Message}");
            }
            finally
            {
                DialogsSemaphoreSlim.Release();
            }
        }

        public async Task<bool> ShowConfirmMessageAsync(string message, string title = null, string okText = null, string cancelText = null)
        {
            // Stays false if showing the dialog throws, so a failure reads the same as the user
            // cancelling.
            var result = false;
            await DialogsSemaphoreSlim.WaitAsync();
            try
            {
                result = await dialogs.ConfirmAsync(message, title, okText, cancelText);
            }
            catch (Exception ex)
            {
                log.Error($"{nameof(UserMessages)} Error while attempting to show a confirmation message: {ex.Message}");
            }
            finally
            {
                DialogsSemaphoreSlim.Release();
            }

            return result;
        }

        public async Task ShowSnackbarMessageAsync(string message, bool isAboveFloatingButton)
        {
            await SnackbarsSemaphoreSlim.WaitAsync();
            try
            {
                // ShowMessage is not awaited; holding the semaphore through the delay below keeps
                // the next snackbar from starting during this one's animation.
                crossSnackbar.ShowMessage(message, isAboveFloatingButton, null, null);
                await Task.Delay(crossSnackbar.SnackBarAnimationTime);
            }
            catch (Exception ex)
            {
                log.Error($"{nameof(UserMessages)} Error while attempting to show a confirmation message: {ex.Message}");
            }
            finally
            {
                SnackbarsSemaphoreSlim.Release();
            }
        }
    }
}
