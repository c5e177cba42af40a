using System;
using MvvmCross.ViewModels;

namespace ViewModels.SubViewModels
{
    /// <summary>
    ///     View model that responsible for the tutorial screen.
    /// </summary>
    public class TutorialScreenViewModel : MvxViewModel
    {
        private string myImageSource;

        private string myTitle;

        private string myText;

        /// <summary>
        ///     Gets or sets an image source.
        /// </summary>
        public string ImageSource
        {
            get => myImageSource;
            set
            {
                if (string.Equals(myImageSource, value, StringComparison.Ordinal))
                {
                    return;
                }

                myImageSource = value;
                RaisePropertyChanged(() => ImageSource);
            }
        }

        /// <summary>
        ///     Gets or sets a title.
        /// </summary>
        public string Title
        {
            get => myTitle;
            set
            {
                if (string.Equals(myTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                myTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        ///     Gets or sets a text.
        /// </summary>
        public string Text
        {
            get => myText;
            set
            {
                if (string.Equals(myText, value, StringComparison.Ordinal))
                {
                    return;
                }

                myText = value;
                RaisePropertyChanged(() => Text);
            }
        }
    }
}
