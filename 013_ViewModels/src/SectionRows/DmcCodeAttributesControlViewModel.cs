/*
 * Holds the display state of one cell that shows an anchor's article, batch and serial numbers,
 * each with its own caption, plus three commands that the view binds to its buttons. The values
 * and commands are assigned from outside when the cell is built, and the cell only reflects them.
 * Every setter compares the new value with the stored one and calls RaisePropertyChanged only when
 * they differ, so assigning the same text or command again causes no rebinding. Nothing here runs
 * the commands or decides whether they may execute; that is up to the delegates they wrap.
 */
using System.Diagnostics.CodeAnalysis;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.ViewModels;

namespace ViewModels.SectionRows
{
    public class DmcCodeAttributesControlViewModel : MvxViewModel, ICellViewModel
    {
        /// <summary>
        /// Caption of the cell as a whole; where DmcCodeSectionViewModel builds this cell it does
        /// not assign it, so it stays null there.
        /// </summary>
        private string title;
        private string articleeNumber;
        private string batchNumber;
        private string serialNumber;

        private string articleNumberTitle;
        private string batchNumberTitle;
        private string serialNumberTitle;

        private MvxAsyncCommand enterBatchNumberCommand;
        private MvxAsyncCommand enterSerialNumberCommand;
        private MvxAsyncCommand scanDmcCodeCommand;

        public string Title
        {
            get => title;
            set
            {
                // Ordinal comparison treats any difference in case as a change and treats two
                // nulls as equal, so setting null over null raises nothing.
                if (string.Equals(title, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string ArticleNumber
        {
            get => articleeNumber;
            set
            {
                if (string.Equals(articleeNumber, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                articleeNumber = value;
                RaisePropertyChanged(() => ArticleNumber);
            }
        }

        public string BatchNumber
        {
            get => batchNumber;
            set
            {
                if (string.Equals(batchNumber, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                batchNumber = value;
                RaisePropertyChanged(() => BatchNumber);
            }
        }

        public string SerialNumber
        {
            get => serialNumber;
            set
            {
                if (string.Equals(serialNumber, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                serialNumber = value;
                RaisePropertyChanged(() => SerialNumber);
            }
        }

        /// <summary>
        /// The three caption properties hold the text shown beside each number;
        /// DmcCodeSectionViewModel fills them from each attribute's Name rather than from localized
        /// text.
        /// </summary>
        public string ArticleNumberTitle
        {
            get => articleNumberTitle;
            set
            {
                if (string.Equals(articleNumberTitle, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                articleNumberTitle = value;
                RaisePropertyChanged(() => ArticleNumberTitle);
            }
        }

        public string BatchNumberTitle
        {
            get => batchNumberTitle;
            set
            {
                if (string.Equals(batchNumberTitle, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                batchNumberTitle = value;
                RaisePropertyChanged(() => BatchNumberTitle);
            }
        }

        public string SerialNumberTitle
        {
            get => serialNumberTitle;
            set
            {
                if (string.Equals(serialNumberTitle, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                serialNumberTitle = value;
                RaisePropertyChanged(() => SerialNumberTitle);
            }
        }

        /// <summary>
        /// A new MvxLanguageBinder with empty namespace and type identifiers is created on every
        /// read, so separate reads never share one binder instance.
        /// </summary>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        public MvxAsyncCommand EnterBatchNumberCommand
        {
            get => enterBatchNumberCommand;
            set
            {
                // Equals is called on the command objects, so assigning the same command instance
                // again raises no notification.
                if (Equals(enterBatchNumberCommand, value))
                {
                    return;
                }

                enterBatchNumberCommand = value;
                RaisePropertyChanged(() => EnterBatchNumberCommand);
            }
        }

        public MvxAsyncCommand EnterSerialNumberCommand
        {
            get => enterSerialNumberCommand;
            set
            {
                if (Equals(enterSerialNumberCommand, value))
                {
                    return;
                }

                enterSerialNumberCommand = value;
                RaisePropertyChanged(() => EnterSerialNumberCommand);
            }
        }

        /// <summary>
        /// Where this cell is built, the scan command is given no can-execute check, unlike the two
        /// enter commands, so it stays enabled.
        /// </summary>
        public MvxAsyncCommand ScanDmcCodeCommand
        {
            get => scanDmcCodeCommand;
            set
            {
                if (Equals(scanDmcCodeCommand, value))
                {
                    return;
                }

                scanDmcCodeCommand = value;
                RaisePropertyChanged(() => ScanDmcCodeCommand);
            }
        }
    }
}
