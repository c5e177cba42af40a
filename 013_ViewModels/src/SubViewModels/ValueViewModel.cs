using System;
using MvvmCross.ViewModels;

namespace ViewModels.SubViewModels
{
    /// <summary>
    ///     View model that responsible for the value.
    /// </summary>
    public class ValueViewModel : MvxViewModel
    {
        private string myValue;

        private bool mySelected;

        private bool isEnabled;

        private bool isPredefined;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ValueViewModel" /> class.
        /// </summary>
        public ValueViewModel()
        {
            // Set through the property so the default is true, unlike the other flags.
            IsEnabled = true;
        }

        /// <summary>
        ///     Gets a value.
        /// </summary>
        public string Value
        {
            get => myValue;
            set
            {
                if (string.Equals(myValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                myValue = value;
                RaisePropertyChanged(() => Value);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether value view model is selected.
        /// </summary>
        public bool IsSelected
        {
            get => mySelected;
            set
            {
                if (mySelected == value)
                {
                    return;
                }

                mySelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether value view model is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                {
                    return;
                }

                isEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether attribute value is predefined.
        /// </summary>
        public bool IsPredefined
        {
            get => isPredefined;
            set
            {
                if (isPredefined == value)
                {
                    return;
                }

                isPredefined = value;
                RaisePropertyChanged(() => IsPredefined);
            }
        }
    }
}
