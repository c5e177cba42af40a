/*
 * Holds a caption and a read-only text value for one row, raising PropertyChanged only when a
 * value actually changes under ordinal comparison.
 */
using System.Diagnostics.CodeAnalysis;
using MvvmCross.ViewModels;

namespace ViewModels.SectionRows
{
    public class TextCellViewModel : MvxViewModel, ICellViewModel
    {
        private string title;
        private string detail;

        public string Title
        {
            get => title;
            set
            {
                // Two nulls count as equal, so setting null over null raises nothing.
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
    }
}
