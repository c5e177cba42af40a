// Stands in for MvvmCross.Navigation's MvxNavigationService: builds the view model, runs its lifecycle and hands it to the presenter.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    // Keeps the shown view models in order (top last). With an IMvxViewPresenter registered the
    // views run the View* lifecycle; with none (headless) this service plays the view's part.
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxIoCProvider ioCProvider;
        private readonly object gate = new object();
        private readonly List<IMvxViewModel> stack = new List<IMvxViewModel>();

        public MvxNavigationService(IMvxIoCProvider ioCProvider)
        {
            this.ioCProvider = ioCProvider ?? throw new ArgumentNullException(nameof(ioCProvider));
        }

        /// <summary>
        /// MvvmCross's MvxNavigationService has no stack of its own; this one hands out a copy
        /// taken under the lock, so a caller can iterate it while navigation adds or removes view
        /// models.
        /// </summary>
        public IReadOnlyList<IMvxViewModel> ViewModelStack
        {
            get
            {
                lock (gate)
                {
                    return stack.ToList();
                }
            }
        }

        public IMvxViewModel TopViewModel
        {
            get
            {
                lock (gate)
                {
                    return stack.LastOrDefault();
                }
            }
        }

        public async Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            var (viewModel, initialize) = Load<TViewModel>(null);
            var shown = await Show(viewModel, typeof(TViewModel), null);
            await initialize;
            return shown;
        }

        public async Task<bool> Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>
        {
            var (viewModel, initialize) = Load<TViewModel>(vm => vm.Prepare(param));
            var shown = await Show(viewModel, typeof(TViewModel), param);
            await initialize;
            return shown;
        }

        // Completes when the shown view model is closed; a plain Close gives default(TResult).
        public async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param) where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            var closed = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            var (viewModel, initialize) = Load<TViewModel>(vm =>
            {
                vm.CloseCompletionSource = closed;
                vm.Prepare(param);
            });
            var shown = await Show(viewModel, typeof(TViewModel), param);
            await initialize;
            if (!shown)
                return default;
            return await closed.Task is TResult result ? result : default;
        }

        public async Task<bool> Close(IMvxViewModel viewModel)
        {
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));
            bool closed;
            if (ioCProvider.TryResolve<IMvxViewPresenter>(out var presenter))
            {
                closed = await presenter.Close(viewModel);
                if (closed)
                    Remove(viewModel, out _);
            }
            else
            {
                // Headless close, traced: with [A, B, C], closing C reveals B, which then gets
                // ViewAppearing and ViewAppeared; closing B reveals nothing, because Remove names
                // a revealed view model only when the removed one was on top.
                closed = Remove(viewModel, out var revealed);
                if (closed)
                {
                    viewModel.ViewDisappearing();
                    viewModel.ViewDisappeared();
                    viewModel.ViewDestroy(true);
                    revealed?.ViewAppearing();
                    revealed?.ViewAppeared();
                }
            }
            if (closed)
                CompleteResult(viewModel);
            return closed;
        }

        // Constructor injection through the container, then Prepare(), Prepare(parameter), and Initialize()
        // started: as in MvvmCross, the view is shown while Initialize runs, and Navigate ends when both have.
        private (TViewModel, Task) Load<TViewModel>(Action<TViewModel> prepareWithParameter) where TViewModel : IMvxViewModel
        {
            var viewModel = (TViewModel)ioCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            prepareWithParameter?.Invoke(viewModel);
            return (viewModel, Initialize(viewModel));
        }

        private async Task Initialize(IMvxViewModel viewModel)
        {
            try
            {
                await viewModel.Initialize();
            }
            catch (Exception e)
            {
                // As in MvvmCross, a failed Initialize is reported and the view model is still shown.
                if (ioCProvider.TryResolve<IMvxLog>(out var log))
                    log.ErrorException($"{viewModel.GetType().Name}.Initialize failed", e);
            }
        }

        private async Task<bool> Show(IMvxViewModel viewModel, Type viewModelType, object parameter)
        {
            IMvxViewModel covered;
            lock (gate)
            {
                covered = stack.LastOrDefault();
                stack.Add(viewModel);
            }
            if (ioCProvider.TryResolve<IMvxViewPresenter>(out var presenter))
            {
                var shown = await presenter.Show(new MvxViewModelRequest(viewModelType, parameter, viewModel));
                if (!shown)
                    Remove(viewModel, out _);
                return shown;
            }
            covered?.ViewDisappearing();
            covered?.ViewDisappeared();
            viewModel.ViewCreated();
            viewModel.ViewAppearing();
            viewModel.ViewAppeared();
            return true;
        }

        private bool Remove(IMvxViewModel viewModel, out IMvxViewModel revealed)
        {
            lock (gate)
            {
                revealed = null;
                var index = stack.FindLastIndex(vm => ReferenceEquals(vm, viewModel));
                if (index < 0)
                    return false;
                stack.RemoveAt(index);
                if (index == stack.Count)
                    revealed = stack.LastOrDefault();
                return true;
            }
        }

        private static void CompleteResult(IMvxViewModel viewModel)
        {
            var resultInterface = viewModel.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxViewModelResult<>));
            var source = resultInterface?.GetProperty(nameof(IMvxViewModelResult<object>.CloseCompletionSource))?.GetValue(viewModel);
            (source as TaskCompletionSource<object>)?.TrySetResult(null);
        }
    }
}
