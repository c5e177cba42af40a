/*
 * Shows a snackbar message, optionally with an action text and a callback that receives an object.
 * It also exposes an animation time as an int.
 */
using System;

namespace CrossCutting.Interfaces
{
    public interface ICrossSnackbar
    {
        int SnackBarAnimationTime { get; }

        void ShowMessage(string message, bool isAboveFloatingButton, string actionText = null, Action<object> action = null);
    }
}
