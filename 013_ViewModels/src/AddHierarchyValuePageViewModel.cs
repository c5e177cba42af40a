/*
 * Drives a page where the user types a name for a new hierarchy value under a given parent.
 * Prepare stores the navigation parameter and builds the titles. Each edit of HierarchyValue runs
 * the hierarchy service's name check, which sets IsAddEnabled and, through it, whether
 * AddHierarchyValueCommand can execute. Running the command first checks that the project is not
 * syncing. It then sends a trimmed HierarchyValueEntity to the service on a background task and
 * closes the page on success. A not-unique error that reaches OnError becomes inline validation
 * state instead of going to the base error handling.
 */
using System;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using Models;
using MvvmCross.Commands;
using ViewModels.NavigationParameters;

namespace ViewModels
{
    public class AddHierarchyValuePageViewModel : CommonViewModel<AddHierarchyValueViewModelNavigationParameter>
    {
        private readonly IHierarchyService hierarchyService;
        private readonly IApplyChangesValidator applyChangesValidator;
        private AddHierarchyValueViewModelNavigationParameter navigationParameter;
        private string hierarchyValueTitle;
        private string hierarchyValue;
        private bool isHierarchyValueNotValid;
        private string hierarchyValueValidationError;
        private bool isAddEnabled;

        public AddHierarchyValuePageViewModel(
            IHierarchyService hierarchyService,
            IApplyChangesValidator applyChangesValidator,
            ICommonServiceAgregator commonServiceAgregator)
            : base(commonServiceAgregator)
        {
            IsQrButtonVisible = false;
            IsSearchButtonVisible = false;
            IsSettingsButtonVisible = false;
            // The command starts disabled because isAddEnabled defaults to false, and it becomes
            // executable only after a typed value passes validation.
            AddHierarchyValueCommand = new MvxAsyncCommand(
                OnAddHierarchyValueCommand,
                () => IsAddEnabled);

            this.hierarchyService = hierarchyService;
            this.applyChangesValidator = applyChangesValidator;
        }

        /// <summary>
        /// The limit is read from the service on every access rather than stored here.
        /// </summary>
        public int HierarchyValueMaxLength
        {
            get { return hierarchyService.HierarchyValueMaxLength; }
        }

        public string HierarchyValueTitle
        {
            get { return hierarchyValueTitle; }
            private set
            {
                if (string.Equals(hierarchyValueTitle, value, StringComparison.Ordinal)) return;
                hierarchyValueTitle = value;
                RaisePropertyChanged(() => HierarchyValueTitle);
            }
        }

        public string HierarchyValue
        {
            get { return hierarchyValue; }
            set
            {
                if (string.Equals(hierarchyValue, value, StringComparison.Ordinal)) return;
                hierarchyValue = value;
                // Validation runs before the change notification, so IsAddEnabled and the error
                // state are already updated when the view reacts to the new text.
                OnHierarchyValueChanged();
                RaisePropertyChanged(() => HierarchyValue);
            }
        }

        public bool IsHierarchyValueNotValid
        {
            get { return isHierarchyValueNotValid; }
            set
            {
                if (isHierarchyValueNotValid == value) return;
                isHierarchyValueNotValid = value;
                RaisePropertyChanged(() => IsHierarchyValueNotValid);
            }
        }

        public string HierarchyValueValidationError
        {
            get { return hierarchyValueValidationError; }
            set
            {
                if (string.Equals(hierarchyValueValidationError, value, StringComparison.Ordinal)) return;
                hierarchyValueValidationError = value;
                RaisePropertyChanged(() => HierarchyValueValidationError);
            }
        }

        public IMvxAsyncCommand AddHierarchyValueCommand { get; }

        private bool IsAddEnabled
        {
            get { return isAddEnabled; }
            set
            {
                if (isAddEnabled == value) return;
                isAddEnabled = value;
                // This raises CanExecuteChanged on the command, so a bound button re-queries the
                // () => IsAddEnabled predicate.
                OnIsAddEnabledChanged();
                RaisePropertyChanged(() => IsAddEnabled);
            }
        }
        /// <summary>
        /// Title falls back to the project name when no parent hierarchy name is given; the
        /// parameter is kept so the entity can be built later.
        /// </summary>
        public override void Prepare(AddHierarchyValueViewModelNavigationParameter parameter)
        {
            Title = string.IsNullOrEmpty(parameter.ParentHierarchyName)
                ? parameter.ProjectDetails.ProjectName
                : parameter.ParentHierarchyName;

            var template = TextSource.GetText("NewHierarchyTemplate");
            // A null Hierarchy gives a null format argument, which string.Format renders as empty
            // inside the template.
            HierarchyValueTitle = string.Format(template, parameter.Hierarchy?.Name.ToLower());
            navigationParameter = parameter;
        }

        protected override void OnError(object sender, ErrorEventArgs errorEventArgs)
        {
            // Only the uniqueness error is handled here. It marks the field invalid and disables
            // Add until a later edit passes validation; every other error goes to the base
            // handler.
            if (errorEventArgs.Error == ErrorState.HierarchyValueIsNotUnique)
            {
                IsHierarchyValueNotValid = true;
                IsAddEnabled = false;
                HierarchyValueValidationError = TextSource.GetText("ValueMustBeUnique");
            }
            else
            {
                base.OnError(sender, errorEventArgs);
            }
        }

        private void OnHierarchyValueChanged()
        {
            // When validation fails, only IsAddEnabled changes, so an earlier uniqueness message
            // stays visible until a passing value clears it below.
            IsAddEnabled = hierarchyService.ValidateHierarchyValueName(HierarchyValue);
            if (IsAddEnabled)
            {
                IsHierarchyValueNotValid = false;
                HierarchyValueValidationError = string.Empty;
            }
        }

        private void OnIsAddEnabledChanged()
        {
            AddHierarchyValueCommand.RaiseCanExecuteChanged();
        }

        private async Task OnAddHierarchyValueCommand()
        {
            IsLoaderVisible = true;
            // The add work runs on a thread-pool task while the loader is shown, and the loader is
            // hidden once that task completes.
            await Task.Run(
                async () =>
                {
                    await OnAddHierarchyValueCommandInternal();
                });
            IsLoaderVisible = false;
        }

        private async Task OnAddHierarchyValueCommandInternal()
        {
            if (IsHierarchyValueNotValid == false)
            {
                // Nothing is added while the project is syncing, and in that case this method
                // leaves the page open.
                if (await applyChangesValidator.IsProjectSyncing(navigationParameter.ProjectDetails.ProjectId)
                    .ConfigureAwait(false) == false)
                {
                    // The name is trimmed, so " Floor 1 " is stored as "Floor 1". The ids come
                    // from the navigation parameter captured in Prepare.
                    var hierarchyValueEntity = new HierarchyValueEntity
                    {
                        HierarchyId = navigationParameter.Hierarchy.Id.Value,
                        ProjectId = navigationParameter.ProjectDetails.ProjectId,
                        ParentId = navigationParameter.ParentId,
                        ParentLocalUniqueId = navigationParameter.ParentLocalId,
                        Name = HierarchyValue.Trim()
                    };
                    // The page closes only when the service reports success; a false result leaves
                    // the typed value in place for another try.
                    if (await hierarchyService.AddHierarchyValueAsync(hierarchyValueEntity).ConfigureAwait(false))
                    {
                        await Close().ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
