// Stands in for MvvmCross.Commands' MvxAsyncCommand and MvxAsyncCommand<T>: awaitable commands, optionally one run at a time.
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Logging;

namespace MvvmCross.Commands
{
    public abstract class MvxAsyncCommandBase : MvxCommandBase, IMvxCommand
    {
        private readonly bool allowConcurrentExecutions;
        private int running;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            this.allowConcurrentExecutions = allowConcurrentExecutions;
        }

        protected abstract bool CanExecuteCore(object parameter);

        protected abstract Task ExecuteCore(object parameter);

        // While a run is in progress a non-concurrent command reports that it cannot execute.
        public bool CanExecute(object parameter) => (allowConcurrentExecutions || Volatile.Read(ref running) == 0) && CanExecuteCore(parameter);

        public bool CanExecute() => CanExecute(null);

        // Fire and forget, as ICommand asks; a failure is written to the log rather than lost.
        public void Execute(object parameter)
        {
            var task = RunAsync(parameter);
            task.ContinueWith(t => MvxConsoleLog.Report($"{GetType().Name} failed", t.Exception?.GetBaseException()),
                CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.Default);
        }

        public void Execute() => Execute(null);

        protected async Task RunAsync(object parameter)
        {
            if (!CanExecuteCore(parameter))
                return;
            if (allowConcurrentExecutions)
            {
                Interlocked.Increment(ref running);
            }
            else
            {
                if (Interlocked.CompareExchange(ref running, 1, 0) != 0)
                    return;
                RaiseCanExecuteChanged();
            }
            try
            {
                await ExecuteCore(parameter).ConfigureAwait(true);
            }
            finally
            {
                Interlocked.Decrement(ref running);
                if (!allowConcurrentExecutions)
                    RaiseCanExecuteChanged();
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<Task> execute;
        private readonly Func<bool> canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public Task ExecuteAsync(object parameter = null) => RunAsync(parameter);

        protected override bool CanExecuteCore(object parameter) => canExecute == null || canExecute();

        protected override Task ExecuteCore(object parameter) => execute() ?? Task.CompletedTask;
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, Task> execute;
        private readonly Func<T, bool> canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public Task ExecuteAsync(T parameter) => RunAsync(parameter);

        public bool CanExecute(T parameter) => CanExecute((object)parameter);

        public void Execute(T parameter) => Execute((object)parameter);

        protected override bool CanExecuteCore(object parameter) => canExecute == null || canExecute(ToParameter<T>(parameter));

        protected override Task ExecuteCore(object parameter) => execute(ToParameter<T>(parameter)) ?? Task.CompletedTask;
    }
}
