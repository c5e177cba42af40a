/*
 * Holds the state of a dialog that asks how many copies of an item to make: a count starting at 1,
 * an upper limit of 100, localized button, title and validation texts, and an error flag. Texts
 * are looked up through a language binder when the dialog is built or retitled. The copy action
 * itself is a command supplied from outside and run with an int argument, and ResetCount puts the
 * count back to its default between uses.
 */
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.ViewModels;
using System;

namespace ViewModels.SubViewModels
{
    /// <summary>
    /// Class of the CopyItemDialogPageViewModel.
    /// </summary>
    public class CopyItemDialogPageViewModel : MvxViewModel
    {
        private const int DefaultCopyCount = 1;

        private int copyCount;

        private int maxCount;
        
        /// <summary>
        /// The key picks the localized button caption; without an argument the CopyText entry is
        /// used.
        /// </summary>
        public CopyItemDialogPageViewModel(string saveButtonTextKey = "CopyText")
        {
            SaveButtonText = TextSource.GetText(saveButtonTextKey);
            CopyCount = DefaultCopyCount;
            MaxCount = 100;
            // Built once from MaxCount as it stands here, so a text with a {0} placeholder gets
            // 100; later MaxCount changes do not rebuild it. A missing entry becomes an empty
            // format string and yields empty text.
            ValidationText = string.Format(TextSource.GetText("ValidationQuantityOfCopiesText") ?? string.Empty, MaxCount);
        }

        public int CopyCount
        {
            get => copyCount;
            set
            {
                if (copyCount == value)
                {
                    return;
                }
                copyCount = value;
                RaisePropertyChanged(() => CopyCount);
            }
        }

        public int MaxCount
        {
            get => maxCount;
            set
            {
                if (maxCount == value)
                {
                    return;
                }
                maxCount = value;
                RaisePropertyChanged(() => MaxCount);
            }
        }

        private IMvxAsyncCommand<int> copyItemCommand;

        /// <summary>
        /// Nothing in this class assigns the command, so it stays null until set from outside.
        /// </summary>
        public IMvxAsyncCommand<int> CopyItemCommand
        {
            get => copyItemCommand;
            set
            {
                if (copyItemCommand == value)
                {
                    return;
                }

                copyItemCommand = value;
                RaisePropertyChanged(() => CopyItemCommand);
            }
        }
        
        /// <summary>
        /// Each read constructs a new binder, so every GetText call in this class goes through a
        /// fresh instance.
        /// </summary>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        private string saveButtonText;

        public string SaveButtonText
        {
            get => saveButtonText;
            set
            {
                if (string.Equals(saveButtonText, value, StringComparison.Ordinal))
                {
                    return;
                }

                saveButtonText = value;
                RaisePropertyChanged(() => SaveButtonText);
            }
        }

        private string validationText;

        public string ValidationText
        {
            get => validationText;
            set
            {
                if (string.Equals(validationText, value, StringComparison.Ordinal))
                {
                    return;
                }

                validationText = value;
                RaisePropertyChanged(() => ValidationText);
            }
        }

        private bool isError;

        public bool IsError
        {
            get => isError;
            set
            {
                if (isError == value)
                {
                    return;
                }

                isError = value;
                RaisePropertyChanged(() => IsError);
            }
        }

        private string title;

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
        
        public void SetTitle(string title)
        {
            // Prefixes the localized copy text, so a title of Door 3 becomes that text, a colon, a
            // space and Door 3.
            Title = $"{TextSource.GetText("CopyText")}: {title}";
        }

        public void ResetCount()
        {
            CopyCount = DefaultCopyCount;
        }
    }
}
