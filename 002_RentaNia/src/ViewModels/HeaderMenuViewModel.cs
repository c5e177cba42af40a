/*
 * Filters cached tasks and orders as the user types in the header search, and opens details when a
 * result is picked. Setting SearchText raises PropertyChanged, OnPropertyChanged catches that name
 * and calls TriggerSearch, which clears both lists for empty text or else hands off to
 * PerformDelayedSearch. That method waits 300 ms, cancelling any wait still pending, then filters
 * ObjSyncFilterModel by prefix or by substring into ArrTaskList and ArrOrdersList.
 * CheckForSyncStatusInfo is turned off while a search starts and on once a result list is set.
 * Picking an item through ObjSelectedTask or ObjSelectedOrder runs the matching detail command.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic;
using Models;
using CrossCutting;
using RentaNia.Services.Messenger;
using RentaNia.Messages;
using Xamarin.Forms;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Collections.ObjectModel;
using System.Threading;
namespace RentaNia.ViewModels
{
    public class HeaderMenuViewModel : BaseViewModel
    {
        #region Private properties
        /// <summary>
        /// Source data for the search: its DmoTaskList and Orders are read on every search, and it
        /// is loaded once in the constructor.
        /// </summary>
        private SyncFilterModel _objSyncFilterModel;
        private ObservableCollection<DmoTaskModel> _arrTaskList;
        private ObservableCollection<OrderMenuItemModel> _arrOrdersList;
        string _strSearchText;
        DmoTaskModel _objSelectedTask;
        OrderMenuItemModel _objSelectedOrder;
        /// <summary>
        /// Holds the token of the wait still pending, so a newer search can cancel it; it is
        /// replaced on each call of PerformDelayedSearch.
        /// </summary>
        CancellationTokenSource _cancellationTokenSource;
        #endregion
        #region Public Properties
        /// <summary>
        /// A value of 1 selects prefix matching (StartsWith); any other value, including the
        /// default 0, selects substring matching (Contains).
        /// </summary>
        public int IsSearchByStartSearchText { get; set; }
        public SyncFilterModel ObjSyncFilterModel
        {
            get { return _objSyncFilterModel; }
            set
            {
                _objSyncFilterModel = value;
                RaisePropertyChanged(() => ObjSyncFilterModel);
            }
        }

        public ObservableCollection<DmoTaskModel> ArrTaskList
        {
            get
            {
                return _arrTaskList;
            }
            set
            {
                _arrTaskList = value;
                RaisePropertyChanged(() => ArrTaskList);
            }
        }
        public ObservableCollection<OrderMenuItemModel> ArrOrdersList
        {
            get
            {
                return _arrOrdersList;
            }
            set
            {
                _arrOrdersList = value;
                RaisePropertyChanged(() => ArrOrdersList);
            }
        }
        public string SearchText
        {
            get { return _strSearchText; }
            set
            {
                _strSearchText = value;
                RaisePropertyChanged(() => SearchText);
                // IsMenuVisible is derived from SearchText and has no setter, so its change is
                // raised here to update its bindings.
                RaisePropertyChanged(() => IsMenuVisible);
            }
        }
        public bool IsMenuVisible
        {
            // True for any non-empty text, even a single space.
            get { return !string.IsNullOrEmpty(SearchText); }

        }
        public string ItemNumber => TaskLabelConstants.ITEM_NUMBER_LABEL_TEXT;

        public string SearchPlaceholder => TaskLabelConstants.TASK_SEARCH_TASK_LABEL;

        public string TaskCapsLabel => TaskLabelConstants.TASK_TASK_LABEL_TEXT;

        public string OrderCapsLabel => TaskLabelConstants.ORDER_LABEL_TEXT;

        public DmoTaskModel ObjSelectedTask
        {
            get { return _objSelectedTask; }
            set
            {
                SetProperty(ref _objSelectedTask, value);
                // The command runs on every set, including null and a value equal to the current
                // one, because the result of SetProperty is not checked.
                HeaderSearchDetailVisibleTasksCommand.Execute(value);
            }
        }

        public OrderMenuItemModel ObjSelectedOrder
        {
            get { return _objSelectedOrder; }
            set
            {
                SetProperty(ref _objSelectedOrder, value);
                // Same rule as for tasks: every set runs the order detail command with the new
                // value.
                HeaderSearchDetailVisibleOrdersCommand.Execute(value);
            }
        }

        #endregion

        #region Public Commands
        /// <summary>
        /// Command for get Selected Task Details
        /// </summary>
        public MvxAsyncCommand<DmoTaskModel> HeaderSearchDetailVisibleTasksCommand { get; set; }

        /// <summary>
        /// Command for get Selected Order Details
        /// </summary>
        public MvxAsyncCommand<OrderMenuItemModel> HeaderSearchDetailVisibleOrdersCommand { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RentaNia.ViewModels.HeaderMenuViewModel"/> class.
        /// </summary>
        public HeaderMenuViewModel()
        {
            try
            {
                base.ActivityName = ActivityConstants.HEADER_MENU_ACTIVITY;

                // Both commands only forward to ExecuteSearchCommand and
                // ExecuteSearchOrderCommand, which do the work.
                HeaderSearchDetailVisibleTasksCommand = new MvxAsyncCommand<DmoTaskModel>(async (task) => await ExecuteSearchCommand(task));
                HeaderSearchDetailVisibleOrdersCommand = new MvxAsyncCommand<OrderMenuItemModel>(async (order) => await ExecuteSearchOrderCommand(order));
                ObjSyncFilterModel = PreferenceUtils.GetSyncFilter();
                // Both lists start empty so TriggerSearch can clear them before any search has
                // filled them.
                ArrTaskList = new ObservableCollection<DmoTaskModel>();
                ArrOrdersList = new ObservableCollection<OrderMenuItemModel>();
                base.CheckForSyncStatusInfo = false;
            }
            catch (Exception ex)
            {
                ErrorHandling.ProcessException(string.Format("{0} - {1}", ActivityConstants.HEADER_MENU_ACTIVITY, base.LOCAL_CONTROLLER_CONSTANTS.EXCEPTION_IN_CONSTRUCTOR), ex, ErrorHandling.ErrorLoggingLevels.DiagnosticsLogging);
            }
        }

        /// <summary>
        /// Method provides view model initialize logic
        /// </summary>
        /// <param name="parameters">Navigation Parameters</param>
        public override void Prepare(object parameters)
        {
            try
            {
                // Publishes a HeaderMenuViewMessage with the Hide and IsMenuOpened values, using
                // the messenger resolved from the IoC container.
                Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new HeaderMenuViewMessage(this, HeaderMenuViewMessage.VisibilityStatus.Hide, HeaderMenuViewMessage.IsMenuClosed.IsMenuOpened));
            }
            catch (Exception exception)
            {
                ErrorHandling.ProcessException($"[{ActivityConstants.BASE_ACTIVITY}] => [Prepare]", exception);
            }

        }
        #endregion

        #region Private Method
        /// <summary>
        /// This Method works on event Property Changed.
        /// </summary>
        /// <param name="e">Event</param>
        public override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Only SearchText starts a search; changes to every other property are ignored
                // here.
                if (e.PropertyName == "SearchText")
                {
                    TriggerSearch(SearchText);
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.ProcessException(string.Format("{0} - {1}", ActivityConstants.HEADER_MENU_ACTIVITY, LOCAL_CONTROLLER_CONSTANTS.METHOD_NAME_ONPROPERTYCHANGED), ex, ErrorHandling.ErrorLoggingLevels.DiagnosticsLogging);
            }
        }
        /// <summary>
        /// TriggerSearch
        /// </summary>
        /// <param name="param">Param.</param>
        private async void TriggerSearch(string param)
        {
            try
            {
                base.CheckForSyncStatusInfo = false;
                var isTaskVisible = IsTaskVisible();
                var isOrderVisible = IsOrderVisible();
                // If neither list is visible, the text change does nothing, and existing results
                // stay as they are.
                if (isTaskVisible || isOrderVisible)
                {
                    if (string.IsNullOrEmpty(SearchText))
                    {
                        // Clearing at once for empty text skips the delay; a search still waiting
                        // then reads the empty text after its delay and leaves both lists alone.
                        ArrTaskList.Clear();
                        ArrOrdersList.Clear();
                    }
                    else
                    {
                        // Example: typing "a" and then "ab" within 300 ms cancels the first wait,
                        // so only "ab" is filtered.
                        await PerformDelayedSearch(IsSearchByStartSearchText, 300);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.ProcessException(string.Format("{0} - {1}",ActivityConstants.HEADER_MENU_ACTIVITY, LOCAL_CONTROLLER_CONSTANTS.METHOD_NAME_PERFORM_SEARCH), ex, ErrorHandling.ErrorLoggingLevels.DiagnosticsLogging);
            }
        }
        private async Task PerformDelayedSearch(int search, int delay)
        {
            // Cancelling makes the earlier Task.Delay throw; that call's catch logs the
            // cancellation and it filters nothing.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            try
            {
                await Task.Delay(delay, _cancellationTokenSource.Token);

                //Do the actual search here
                var searchText = SearchText;
                var isTaskVisible = IsTaskVisible();
                if (isTaskVisible && !string.IsNullOrEmpty(searchText))
                {
                    // Both sides are lowercased so the match ignores case. A missing note, location
                    // or tool name never matches; a null in any other task field throws, and the
                    // whole search is abandoned in the catch.
                    searchText = searchText.ToLower();
                    if (search == 1)
                    {
                        ArrTaskList = new ObservableCollection<DmoTaskModel>(ObjSyncFilterModel.DmoTaskList.Where(x => (x.InstallationTaskId.ToLower().StartsWith(searchText) ||
                       x.TaskTypeText.ToLower().StartsWith(searchText) ||
                       (x.Notes ?? string.Empty).ToLower().StartsWith(searchText) ||
                       (x.LocationDescription ?? string.Empty).ToLower().StartsWith(searchText) ||
                       (x.ToolName ?? string.Empty).ToLower().StartsWith(searchText)) ||
                       x.TaskStatus.ToLower().StartsWith(searchText)).ToList());
                    }
                    else
                    {
                        ArrTaskList = new ObservableCollection<DmoTaskModel>(ObjSyncFilterModel.DmoTaskList.Where(x => (x.InstallationTaskId.ToLower().Contains(searchText) ||
                         x.TaskTypeText.ToLower().Contains(searchText) ||
                        (x.Notes ?? string.Empty).ToLower().Contains(searchText) ||
                        (x.LocationDescription ?? string.Empty).ToLower().Contains(searchText) ||
                        (x.ToolName ?? string.Empty).ToLower().Contains(searchText)) ||
                       x.TaskStatus.ToLower().Contains(searchText)).ToList());
                    }
                    // Sorts matches by RecorderStatus, highest first; for example statuses 0, 2, 1
                    // come out as 2, 1, 0, and ties keep their filter order.
                    ArrTaskList = new ObservableCollection<DmoTaskModel>(ArrTaskList.OrderByDescending(x => (int)x.RecorderStatus));
                    base.CheckForSyncStatusInfo = true;
                }
                var isOrderVisible = IsOrderVisible();
                if (isOrderVisible && !string.IsNullOrEmpty(searchText))
                {
                    // Lowering again is harmless when the task branch has already lowercased the
                    // text.
                    searchText = searchText.ToLower();
                    if (search == 1)
                    {
                        // A null orderId or productName becomes empty and, with non-empty text,
                        // never matches.
                        ArrOrdersList = new ObservableCollection<OrderMenuItemModel>(ObjSyncFilterModel.Orders.Where(x => ((x.orderId ?? string.Empty).ToLower().StartsWith(searchText) ||
                        (x.productName ?? string.Empty).ToLower().StartsWith(searchText))).ToList());
                    }
                    else
                    {
                        ArrOrdersList = new ObservableCollection<OrderMenuItemModel>(ObjSyncFilterModel.Orders.Where(x => ((x.orderId ?? string.Empty).ToLower().Contains(searchText) ||
                         (x.productName ?? string.Empty).ToLower().Contains(searchText))).ToList());
                    }

                    base.CheckForSyncStatusInfo = true;
                }
            }
            catch (Exception ex)
            {
                // An exception from any step, including a cancelled delay, ends this search and
                // leaves the lists as they were before it started.
                ErrorHandling.ProcessException(string.Format("{0} - {1}", ActivityConstants.HEADER_MENU_ACTIVITY, LOCAL_CONTROLLER_CONSTANTS.METHOD_NAME_PRIME_TASKHEADER_VIEW), ex, ErrorHandling.ErrorLoggingLevels.DiagnosticsLogging);
            }
        }
        #endregion
    }
}
