/*
 * Bindable row model for a cell with a title, a selected flag and a command that takes a string.
 * Each setter raises PropertyChanged only when the value actually changes: the title is compared
 * ordinally, the flag by value and the command with Equals.
 */
namespace ViewModels.SectionRows
{
    public class TextCellWithCheckActionViewModel : MvvmCross.ViewModels.MvxViewModel, ICellViewModel
    {
        public MvvmCross.Commands.MvxCommand<string> SelectedValueChangedCommand { get => selectedValueChangedCommand; set { if (Equals(SelectedValueChangedCommand, value)) return; selectedValueChangedCommand = value; RaisePropertyChanged(() => SelectedValueChangedCommand); } }
        public string Title { get => title; set { if (string.Equals(title, value, System.StringComparison.Ordinal)) return; title = value; RaisePropertyChanged(() => Title); } }
        public bool IsSelected { get => isSelected; set { if (isSelected == value) return; isSelected = value; RaisePropertyChanged(() => IsSelected); } }

        private MvvmCross.Commands.MvxCommand<string> selectedValueChangedCommand;
        private string title;
        private bool isSelected;
    }
}
