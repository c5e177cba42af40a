/*
 * A bindable date row whose setters raise PropertyChanged only when the value changes. Setting
 * Date first raises IsActive, which depends on it, then runs OnDateSelectedCommand with the new
 * date, and only then raises Date's own notification.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Enums = Models.Enums;

namespace ViewModels.SectionRows
{
    public class DateCellViewModel : MvxViewModel, ICellViewModel
    {
        private string title;
        private DateTime? date;
        private string linkedText;
        private IMvxCommand<DateTime?> onDateSelectedCommand;
        private bool isBackOfficeOnly;

        public string Title
        {
            get => title;
            set
            {
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;

                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public DateTime? Date
        {
            get => date;
            set
            {
                // The command runs from this setter, so any new value triggers it, whether it
                // comes from the picker or from code. If no command is set yet, nothing runs.
                if (Equals(Date, value))
                    return;

                date = value;
                RaisePropertyChanged(() => IsActive);
                OnDateChanged();
                RaisePropertyChanged(() => Date);
            }
        }

        /// <summary>
        /// IsActive has no setter of its own, so the Date setter raises its notification.
        /// </summary>
        public bool IsActive => Date != null;

        public string LinkedText
        {
            get => linkedText;
            set
            {
                if (string.Equals(linkedText, value, StringComparison.Ordinal))
                    return;

                linkedText = value;
                RaisePropertyChanged(() => LinkedText);
            }
        }

        public IMvxCommand<DateTime?> OnDateSelectedCommand
        {
            get => onDateSelectedCommand;
            set
            {
                if (Equals(OnDateSelectedCommand, value))
                    return;

                onDateSelectedCommand = value;
                RaisePropertyChanged(() => OnDateSelectedCommand);
            }
        }

        public bool IsBackOfficeOnly
        {
            get => isBackOfficeOnly;
            set
            {
                if (isBackOfficeOnly == value)
                    return;

                isBackOfficeOnly = value;
                RaisePropertyChanged(() => IsBackOfficeOnly);
            }
        }

        private void OnDateChanged()
        {
            OnDateSelectedCommand?.Execute(Date);
        }
    }
}
