namespace ViewModels.SubViewModels.ItemsViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MvvmCross.Commands;
    using MvvmCross.Localization;
    using MvvmCross.Plugin.Messenger;
    using MvvmCross.ViewModels;
    using Models;
    using Models.Messages;
    using Models.Service;
    using SubViewModelsInterfaces.ItemsViewModel;

    /// <summary>
    /// Class ChooseFloorPlanSectionViewModel.
    /// Implements the <see cref="MvvmCross.ViewModels.MvxViewModel" />
    /// Implements the <see cref="ViewModels.SubViewModelsInterfaces.ItemsViewModel.IChooseFloorPlanSectionViewModel" />
    /// </summary>
    /// <seealso cref="MvvmCross.ViewModels.MvxViewModel" />
    /// <seealso cref="ViewModels.SubViewModelsInterfaces.ItemsViewModel.IChooseFloorPlanSectionViewModel" />
    public class ChooseFloorPlanSectionViewModel : MvxViewModel, IChooseFloorPlanSectionViewModel
    {
        /// <summary>
        /// The messenger
        /// </summary>
        private readonly IMvxMessenger messenger;

        /// <summary>
        /// The is change by selection
        /// </summary>
        private bool isChangeBySelection;

        /// <summary>
        /// The selected value
        /// </summary>
        private string selectedValue;

        /// <summary>
        /// The error display data
        /// </summary>
        private ErrorDisplayDataViewModel errorDisplayData;

        /// <summary>
        /// The header text
        /// </summary>
        private string headerText;

        /// <summary>
        /// The source
        /// </summary>
        private MvxObservableCollection<ValueViewModel> source = new MvxObservableCollection<ValueViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ChooseFloorPlanSectionViewModel"/> class.
        /// </summary>
        /// <param name="messenger">The messenger.</param>
        public ChooseFloorPlanSectionViewModel(IMvxMessenger messenger)
        {
            this.messenger = messenger;
            this.ErrorDisplayData = new ErrorDisplayDataViewModel();
            // The command is generic over the row, so the view passes the tapped ValueViewModel
            // itself and not only its string.
            this.SelectedValueChangedCommand = new MvxCommand<ValueViewModel>(this.SelectedValueChanged);
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        public MvxObservableCollection<ValueViewModel> Source
        {
            get => this.source;

            private set
            {
                // The collection is replaced as a whole instead of being changed in place, so
                // bound lists refresh through this property change.
                if (object.Equals(this.Source, value))
                {
                    return;
                }

                this.source = value;
                this.RaisePropertyChanged(() => this.Source);
            }
        }

        /// <summary>
        /// Gets or sets the selected value.
        /// </summary>
        /// <value>The selected value.</value>
        public string SelectedValue
        {
            get => this.selectedValue;

            set
            {
                if (string.Equals(this.selectedValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.selectedValue = value;
                this.RaisePropertyChanged(() => this.SelectedValue);
            }
        }

        /// <summary>
        /// Gets or sets the error display data.
        /// </summary>
        /// <value>The error display data.</value>
        public ErrorDisplayDataViewModel ErrorDisplayData
        {
            get => this.errorDisplayData;

            set
            {
                if (object.Equals(this.errorDisplayData, value))
                {
                    return;
                }

                this.errorDisplayData = value;
                this.RaisePropertyChanged(() => this.ErrorDisplayData);
            }
        }

        /// <summary>
        /// Gets the text source.
        /// </summary>
        /// <value>The text source.</value>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        /// <value>The header text.</value>
        public string HeaderText
        {
            get => this.headerText;

            set
            {
                if (string.Equals(this.headerText, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.headerText = value;
                this.RaisePropertyChanged(() => this.HeaderText);
            }
        }

        /// <summary>
        /// Gets or sets the selected value changed command.
        /// </summary>
        /// <value>The selected value changed command.</value>
        public MvxCommand<ValueViewModel> SelectedValueChangedCommand
        {
            get => this.selectedValueChangedCommand;

            set
            {
                if (object.Equals(this.SelectedValueChangedCommand, value))
                {
                    return;
                }

                this.selectedValueChangedCommand = value;
                this.RaisePropertyChanged(() => this.SelectedValueChangedCommand);
            }
        }

        /// <summary>
        /// The selected value changed command
        /// </summary>
        private MvxCommand<ValueViewModel> selectedValueChangedCommand;

        /// <summary>
        /// Setups the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="selectedValue">The selected value.</param>
        /// <param name="isChangeBySelection">if set to <c>true</c> [is change by selection].</param>
        public void Setup(List<string> source, string selectedValue, bool isChangeBySelection)
        {
            // An empty list shows the empty-floor-plan error and returns early, so the header,
            // selected value and rows keep whatever the previous setup left in them.
            if (!source.Any())
            {
                this.ErrorDisplayData.InitializeErrorData(ErrorDisplayDataType.NoFloorPlan);
                return;
            }

            this.ErrorDisplayData.ResetErrorData();

            // The flag is stored before any selection can happen, because it alone decides whether
            // later picks are published to other screens.
            this.isChangeBySelection = isChangeBySelection;
            this.HeaderText = this.TextSource.GetText("ChooseTheFloorPlanText").ToUpper();
            // The selected value is set before the rows are built, so a later tap on the
            // already-selected row is ignored by the equality check in SelectedValueChanged.
            this.SelectedValue = selectedValue;
            this.FillRows(source, selectedValue);
        }

        /// <summary>
        /// Fills the rows.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="selectedValue">The selected value.</param>
        private void FillRows(List<string> source, string selectedValue)
        {
            // Each row is marked selected when its value equals the selected value exactly, so a
            // null or unmatched selected value leaves every row unselected; duplicate values would
            // all be marked.
            this.Source = new MvxObservableCollection<ValueViewModel>(source.Select(value => new ValueViewModel { Value = value, IsSelected = string.Equals(value, selectedValue) }));
        }

        /// <summary>
        /// Selecteds the value changed.
        /// </summary>
        /// <param name="selectedValue">The selected value.</param>
        private void SelectedValueChanged(ValueViewModel selectedValue)
        {
            // Blank values and re-taps of the current value are ignored, so no duplicate change
            // message is published for the same floor plan.
            if (!string.IsNullOrWhiteSpace(selectedValue.Value) && this.SelectedValue != selectedValue.Value)
            {
                // The property is updated before the message goes out, so any listener that reads
                // SelectedValue back sees the new plan.
                this.SelectedValue = selectedValue.Value;
                // All rows are cleared first and then only the tapped row is marked, which keeps
                // at most one row selected.
                this.DeselectedAllValues();

                selectedValue.IsSelected = true;

                // When the flag is false, the selection only changes locally and other screens are
                // not told.
                if (this.isChangeBySelection)
                {
                    this.messenger.Publish(new FloorPlanChangedMessage(this, selectedValue.Value));
                }
            }
        }

        /// <summary>
        /// Deselecteds all values.
        /// </summary>
        private void DeselectedAllValues()
        {
            foreach (var item in this.Source)
            {
                item.IsSelected = false;
            }
        }
    }
}
