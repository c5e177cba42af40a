/*
 * A bindable button row with a title and an async click command. Each setter returns early when
 * the value has not changed, so PropertyChanged fires only on a real change.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Enums = Models.Enums;

namespace ViewModels.SectionRows
{
    public class ButtonCellViewModel : MvxViewModel, ICellViewModel
    {
        private string title;
        private IMvxAsyncCommand onClickCommand;

        public string Title
        {
            get => title;
            set
            {
                // The comparison is ordinal, so a change in letter case alone still counts as a
                // change.
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;

                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public IMvxAsyncCommand OnClickCommand
        {
            get => onClickCommand;
            set
            {
                if (Equals(onClickCommand, value))
                    return;

                onClickCommand = value;
                RaisePropertyChanged(() => OnClickCommand);
            }
        }
    }
}
