/*
 * Bindable row model for a cell with a title, a detail, a linked text, an optional action arrow
 * and an async click command. Each setter returns early on an equal value, with strings compared
 * ordinally and the command compared with Equals, so bindings see only real changes.
 */
using MvvmCross.Commands;

namespace ViewModels.SectionRows
{
    public class TextWithActionCellViewModel : MvvmCross.ViewModels.MvxViewModel, ICellViewModel
    {
        private string title;
        private string detail;
        private string linkedText;
        private bool isVisibleActionArrow;
        private IMvxAsyncCommand onClickCommand;

        public TextWithActionCellViewModel()
        {
            // The action arrow is shown by default; a caller hides it by setting
            // IsVisibleActionArrow to false after construction.
            IsVisibleActionArrow = true;
        }

        public string Title { get => title; set { if (string.Equals(title, value, System.StringComparison.Ordinal)) return; title = value; RaisePropertyChanged(() => Title); } }
        public string Detail { get => detail; set { if (string.Equals(detail, value, System.StringComparison.Ordinal)) return; detail = value; RaisePropertyChanged(() => Detail); } }
        public string LinkedText { get => linkedText; set { if (string.Equals(linkedText, value, System.StringComparison.Ordinal)) return; linkedText = value; RaisePropertyChanged(() => LinkedText); } }
        public bool IsVisibleActionArrow { get => isVisibleActionArrow; set { if (isVisibleActionArrow == value) return; isVisibleActionArrow = value; RaisePropertyChanged(() => IsVisibleActionArrow); } }
        public IMvxAsyncCommand OnClickCommand { get => onClickCommand; set { if (Equals(onClickCommand, value)) return; onClickCommand = value; RaisePropertyChanged(() => OnClickCommand); } }
    }
}
