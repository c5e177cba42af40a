/*
 * Bindable model for one item image: a path, an optional stored id, a category with its display
 * text, and an active flag. Each settable property raises PropertyChanged only when the value
 * really changes.
 */
using Models.Service;
using MvvmCross.ViewModels;

namespace ViewModels.SubViewModels.ItemDetailsViewModels
{
    public class ImageViewModel : MvxViewModel
    {
        private string path;
        
        public ImageViewModel(string path, ImageCategory category, string categoryText)
        {
            Path = path;
            CategoryType = category;
            CategoryText = categoryText;
        }

        /// <summary>
        /// Chains to the first constructor for path and category, then sets ImageId, which is
        /// read-only after construction.
        /// </summary>
        public ImageViewModel(long? imageId, string path, ImageCategory category, string categoryText) : this(path, category, categoryText)
        {
            ImageId = imageId;
        }

        /// <summary>
        /// Null when the first constructor was used.
        /// </summary>
        public long? ImageId { get; }

        /// <summary>
        /// Equal values return early, so assigning the current path raises no PropertyChanged.
        /// </summary>
        public string Path
        {
            get => path;
            set
            {
                if (value == path)
                {
                    return;
                }

                path = value;
                RaisePropertyChanged(() => Path);
            }
        }

        /// <summary>
        /// Holds the image's active state; it starts false and is changed only through its setter.
        /// </summary>
        private bool isActive;
        public bool IsActive
        {
            get => isActive;
            set
            {
                if (value == isActive)
                {
                    return;
                }

                isActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        /// <summary>
        /// The constructor's assignment goes through this setter, so it raises PropertyChanged only
        /// when the category differs from the default.
        /// </summary>
        private ImageCategory categoryType;
        public ImageCategory CategoryType
        {
            get => categoryType;
            set
            {
                if(value == categoryType)
                {
                    return;
                }

                categoryType = value;
                RaisePropertyChanged(() => CategoryType);
            }
        }

        private string categoryText;
        public string CategoryText
        {
            get => categoryText;
            set
            {
                if (value == categoryText)
                {
                    return;
                }

                categoryText = value;
                RaisePropertyChanged(() => CategoryText);
            }
        }
    }
}
