/*
 * A view model that lets the user pick one string from a list passed in at navigation, and reports
 * the pick to other view models through the messenger. Prepare turns the incoming strings into
 * ValueViewModel items and keeps them in a sorted master list, which later steps only read from.
 * Source is the list the view shows: the full list, optionally headed by a "not selected" entry,
 * or a filtered subset while a search is active. Choosing an item publishes ValueChosenMessage and
 * closes the page. Adding a value first opens AddValuePageViewModel, then waits for its
 * ValueAddedMessage before publishing and closing. Prepare must run before any command, because it
 * fills the master list and the "not selected" text.
 */
using CrossCutting.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using Models.Messages;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using ViewModels.NavigationParameters;
using ViewModels.SubViewModels;

namespace ViewModels
{
    public class ChooseValuePageViewModel : CommonViewModel<ChooseValueNavigationParameters>
    {
        /// <summary>
        /// Minimum query length for filtering: "ab" shows the full list again, "abc" filters it.
        /// </summary>
        private const int CharactersCountForStartSearch = 3;
        private readonly IMvxMessenger messenger;
        /// <summary>
        /// Token for the ValueAddedMessage subscription made when the add page opens; it is
        /// replaced each time the add command runs.
        /// </summary>
        private MvxSubscriptionToken addedValueToken;
        private string notSelectedText;
        /// <summary>
        /// Set to true on the first accepted selection, which makes ValueSelectedCommand's
        /// canExecute false; nothing shown sets it back to false.
        /// </summary>
        private bool isItemSelected;
        /// <summary>
        /// Sorted master list built in Prepare, without the "not selected" entry; searching and
        /// deselecting always work on this list, not on Source.
        /// </summary>
        private List<ValueViewModel> values = new List<ValueViewModel>();
        private string title;
        private bool canAddValue;
        private bool selectEmptyValueEnabled;
        private IEnumerable<string> choosenValues;
        private MvxObservableCollection<ValueViewModel> source = new MvxObservableCollection<ValueViewModel>();
        private IMvxCommand<string> searchCommand;
        private string searchText;
        private ChooseValueNavigationParameters navigationParameters;

        public ChooseValuePageViewModel(IMvxMessenger messenger, ICommonServiceAgregator commonServiceAgregator) : base(commonServiceAgregator)
        {
            // The guard blocks a second selection while the page is closing.
            ValueSelectedCommand = new MvxAsyncCommand<ValueViewModel>(OnValueSelectedCommand, canExecute => !isItemSelected);
            AddValueCommand = new MvxAsyncCommand(OnAddValueCommand);
            SearchCommand = new MvxCommand<string>(SearchCommandExecute);
            this.messenger = messenger;
        }

        public string Title
        {
            get => title;
            set
            {
                if (string.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }

                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public bool CanAddValue
        {
            get => canAddValue;
            set
            {
                if (canAddValue == value)
                {
                    return;
                }

                canAddValue = value;
                // IsFloatingButtonVisible is derived from CanAddValue, so the view is told about
                // it as well.
                RaisePropertyChanged(() => IsFloatingButtonVisible);
                RaisePropertyChanged(() => CanAddValue);
            }
        }

        public bool SelectEmptyValueEnabled
        {
            get => selectEmptyValueEnabled;
            set
            {
                if (selectEmptyValueEnabled == value)
                {
                    return;
                }

                selectEmptyValueEnabled = value;
                RaisePropertyChanged(() => SelectEmptyValueEnabled);
            }
        }

        public IEnumerable<string> ChoosenValues
        {
            get => choosenValues;
            set
            {
                if (Equals(ChoosenValues, value))
                {
                    return;
                }

                choosenValues = value;
                RaisePropertyChanged(() => ChoosenValues);
            }
        }

        public MvxObservableCollection<ValueViewModel> Source
        {
            get => source;
            set
            {
                if (Equals(Source, value))
                {
                    return;
                }

                source = value;
                RaisePropertyChanged(() => Source);
            }
        }

        public IMvxAsyncCommand<ValueViewModel> ValueSelectedCommand { get; }

        public IMvxAsyncCommand AddValueCommand { get; }

        public IMvxCommand<string> SearchCommand
        {
            get => searchCommand;
            set
            {
                if (Equals(SearchCommand, value))
                {
                    return;
                }

                searchCommand = value;
                RaisePropertyChanged(() => SearchCommand);
            }
        }

        protected override bool IsFloatingButtonVisible => CanAddValue;

        protected override bool IsAssignedMessagesQueue => false;

        public string SearchText
        {
            get => searchText;
            set
            {
                if (string.Equals(searchText, value, StringComparison.Ordinal))
                {
                    return;
                }

                searchText = value;
                // Filtering runs before the change notification, so Source is already updated when
                // the view reacts to the new text.
                OnSearchTextChanged();
                RaisePropertyChanged(() => SearchText);
            }
        }
        private ChooseValueNavigationParameters NavigationParameters
        {
            get => navigationParameters;
            set
            {
                if (Equals(navigationParameters, value))
                {
                    return;
                }

                navigationParameters = value;
                 RaisePropertyChanged(() => NavigationParameters);
            }
        }

        public override  void Prepare(ChooseValueNavigationParameters parameter)
        {
            NavigationParameters = parameter;

            Title = parameter.Title;
            CanAddValue = parameter.CanAddValue;
            SelectEmptyValueEnabled = parameter.SelectEmptyValueEnabled;
            ChoosenValues = parameter.ChoosenValues;
            notSelectedText = TextSource.GetText("NotSelectedText");
            // Each value is disabled if it appears in ChoosenValues, and marked selected if it
            // equals SelectedValue. For example, Source ["b","a"] with ChoosenValues ["a"] and
            // SelectedValue "b" gives [a (disabled), b (selected)]. A null Source gives an empty
            // list.
            values = (parameter.Source != null
                ? parameter.Source.Select(v => new ValueViewModel
                    {Value = v, IsEnabled = ChoosenValues == null || !ChoosenValues.Contains(v),
                        IsSelected = !string.IsNullOrEmpty(NavigationParameters.SelectedValue) && string.Equals(v,NavigationParameters.SelectedValue) }).OrderBy(x => x.Value).ToList()
                : new List<ValueViewModel>());
            FillSource(values);
            
        }

        private async Task OnValueSelectedCommand(ValueViewModel selectedValue)
        {
            // Tapping a disabled item does nothing and keeps the page open.
            if (!selectedValue.IsEnabled)
            {
                return;
            }

            isItemSelected = true;
            DeselectedAllValues();
            selectedValue.IsSelected = true;
            // The predefined "not selected" entry, or an item with an empty value, returns an
            // empty string to the listener.
            string valueToReturn = string.Empty;
            if (!string.IsNullOrEmpty(selectedValue.Value) && !selectedValue.IsPredefined)
            {
                valueToReturn = selectedValue.Value;
            }

            await Close(valueToReturn).ConfigureAwait(false);
        }

        private async Task Close(string value)
        {
            // The message is published before closing, with this view model as sender, so
            // subscribers get the value while the page is still alive.
            messenger.Publish( new ValueChosenMessage(this) { Value = value });
            await Close().ConfigureAwait(false);
        }

        private void DeselectedAllValues()
        {
            foreach (ValueViewModel valueViewModel in values)
            {
                valueViewModel.IsSelected = false;
            }
        }

        private async Task OnAddValueCommand()
        {
            // Removes an earlier subscription so that adding more than once does not leave several
            // handlers that would each close the page.
            if (addedValueToken != null)
            {
                messenger.Unsubscribe<ValueAddedMessage>(addedValueToken);
            }

            addedValueToken = messenger.Subscribe<ValueAddedMessage>(async message => await OnNewValueAdded(message).ConfigureAwait(false));
            AddValueNavigationParameters addValueNavigationParameters =
                new AddValueNavigationParameters
                {
                    ExistingItems = values.Select(s=>s.Value).ToList(),
                    Title = Title,
                    AttributeType = NavigationParameters.AttributeType
                 };
            await this.NavigateTo<AddValuePageViewModel, AddValueNavigationParameters>(addValueNavigationParameters).ConfigureAwait(false);
        }

        private async Task OnNewValueAdded(ValueAddedMessage valueAddedMessage)
        {
            // Unsubscribes before closing, so a later ValueAddedMessage cannot trigger a second
            // close.
            messenger.Unsubscribe<ValueAddedMessage>(addedValueToken);
            await Close(valueAddedMessage.Value).ConfigureAwait(false);
        }

        private void SearchCommandExecute(string searchRequest)
        {
            if (IsAbleToSearch(searchRequest))
            {
                // Filtered results come only from the master list, so the "not selected" entry is
                // hidden while a search is active.
                Source = new MvxObservableCollection<ValueViewModel>(values.Where(x => x.Value.CaseInsensitiveContains(searchRequest)));
            }
            else if (Source.Count != values.Count)
            {
                FillSource(values);
            }
        }

        private void FillSource(List<ValueViewModel> sourceItems)
        {
            var options = SelectEmptyValueEnabled
                ? new List<ValueViewModel>
                {
                    new ValueViewModel {Value = notSelectedText, IsEnabled = true, IsSelected = !values.Any(x => x.IsSelected), IsPredefined = true}
                }
                : new List<ValueViewModel>();
            options.AddRange(sourceItems);

            Source = new MvxObservableCollection<ValueViewModel>(options);
        }

        private void OnSearchTextChanged()
        {
            // Text typed into the search box goes through the same command as an explicit search
            // request.
            SearchCommand.Execute(SearchText);
        }

        private bool IsAbleToSearch(string searchRequest)
        {
            // Whitespace-only text never filters; otherwise the raw length counts, so "  ab"
            // (length 4) does filter.
            return !string.IsNullOrWhiteSpace(searchRequest) && !(searchRequest.Length < CharactersCountForStartSearch);
        }
    }
}
