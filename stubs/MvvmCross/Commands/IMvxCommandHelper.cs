// Stands in for MvvmCross.Commands' command helper: who holds a command's CanExecuteChanged handlers.
using System;

namespace MvvmCross.Commands
{
    public interface IMvxCommandHelper
    {
        event EventHandler CanExecuteChanged;
        void RaiseCanExecuteChanged(object sender);
    }

    public class MvxStrongCommandHelper : IMvxCommandHelper
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged(object sender) => CanExecuteChanged?.Invoke(sender, EventArgs.Empty);
    }
}
