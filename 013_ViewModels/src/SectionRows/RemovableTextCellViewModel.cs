/*
 * Holds a caption, a text value and a remove command for one row that the user can delete. The row
 * takes no action itself; it only exposes RemoveCommand for the view to bind. Each setter raises
 * PropertyChanged only when the new value differs, comparing strings ordinally.
 */
using System.Diagnostics.CodeAnalysis;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace ViewModels.SectionRows
{
    public class RemovableTextCellViewModel : MvxViewModel, ICellViewModel
    {
        private string title;
        private string detail;
        private IMvxCommand removeCommand;

        public string Title
        {
            get => title;
            set
            {
                if (string.Equals(title, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string Detail
        {
            get => detail;
            set
            {
                if (string.Equals(detail, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                detail = value;
                RaisePropertyChanged(() => Detail);
            }
        }

        public IMvxCommand RemoveCommand
        {
            get => removeCommand;
            set
            {
                // The command is compared with Equals, so assigning the same command object again
                // raises nothing.
                if (Equals(removeCommand, value))
                {
                    return;
                }

                removeCommand = value;
                RaisePropertyChanged(() => RemoveCommand);
            }
        }
    }
}
