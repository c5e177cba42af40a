// Stands in for MvvmCross.Commands' MvxCommand and MvxCommand<T>: synchronous commands with a CanExecute predicate.
using System;
using System.ComponentModel;
using MvvmCross.Base;

namespace MvvmCross.Commands
{
    public abstract class MvxCommandBase
    {
        private readonly IMvxCommandHelper helper;

        protected MvxCommandBase()
        {
            // With no helper registered, this stub falls back to a helper that holds
            // CanExecuteChanged handlers by strong reference. MvvmCross falls back to
            // MvxWeakCommandHelper, which holds them weakly.
            helper = Mvx.IoCProvider.TryResolve<IMvxCommandHelper>(out var registered) ? registered : new MvxStrongCommandHelper();
        }

        public event EventHandler CanExecuteChanged
        {
            add => helper.CanExecuteChanged += value;
            remove => helper.CanExecuteChanged -= value;
        }

        public void RaiseCanExecuteChanged() => MvxMainThread.Run(() => helper.RaiseCanExecuteChanged(this), true);

        // A bound parameter arrives as object: null gives default(T); a string or number is converted when T asks for it.
        internal static T ToParameter<T>(object parameter)
        {
            if (parameter == null) return default;
            if (parameter is T typed) return typed;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum)
                return (T)(parameter is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, parameter));
            if (parameter is string && target != typeof(string))
                return (T)TypeDescriptor.GetConverter(target).ConvertFromInvariantString((string)parameter);
            return (T)Convert.ChangeType(parameter, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => canExecute == null || canExecute();

        public bool CanExecute() => CanExecute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                execute();
        }

        public void Execute() => Execute(null);
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand, IMvxCommand<T>
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => CanExecute(ToParameter<T>(parameter));

        public bool CanExecute() => CanExecute(null);

        public bool CanExecute(T parameter) => canExecute == null || canExecute(parameter);

        public void Execute(object parameter) => Execute(ToParameter<T>(parameter));

        public void Execute() => Execute(null);

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
                execute(parameter);
        }
    }
}
