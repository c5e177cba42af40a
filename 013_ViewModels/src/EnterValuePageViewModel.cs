/*
 * Validates text typed for an instance attribute and sets up a placeholder for the entry field.
 * Prepare builds the placeholder from localized text for the attribute type and that type's
 * maximum length, turns on adding and preloads the previously selected value. ValidateValue runs a
 * type-specific check for NumericText, BatchNumber and SerialNumber before handing off to base
 * validation, and returns the first error it finds.
 */
using BusinessLogic.Interfaces;
using Models.Enums;
using MvvmCross.Plugin.Messenger;

namespace ViewModels
{
	public class EnterValuePageViewModel : AddValuePageViewModel
    {
        /// <summary>
        /// Upper bound for a NumericText attribute; zero up to and including 3650 passes, 3651 is
        /// rejected.
        /// </summary>
        private const int MaxNumericTextValue = 3650;

        /// <summary>
        /// Backing field for Placeholder, filled in Prepare.
        /// </summary>
        private string placeholder;

		public EnterValuePageViewModel(IMvxMessenger messenger, ICommonServiceAgregator commonServiceAgregator) : base(messenger, commonServiceAgregator)
		{
        }

        public string Placeholder
        {
            get => placeholder;
            set
            {
                // An ordinal comparison means only an exact text change raises PropertyChanged.
                if (string.Equals(placeholder, value, System.StringComparison.Ordinal))
                    return;
                
                placeholder = value;
                RaisePropertyChanged(() => Placeholder);
			}
		}

        public InstanceAttributeType AttributeType => NavigationParameters.AttributeType;

        protected override bool IsAssignedMessagesQueue => false;

        public override void Prepare(NavigationParameters.AddValueNavigationParameters parameter)
        {
            base.Prepare(parameter);

            // The localized text for the attribute type's name is used as a format string, and
            // that type's maximum length fills its placeholder.
            Placeholder = string.Format(
                TextSource.GetText(NavigationParameters.AttributeType.ToString()),
                typeMaxLenghtDictionary[NavigationParameters.AttributeType]);
            IsAddEnabled = true;
            // Value is set last, after adding has been enabled, and comes from the value chosen
            // earlier.
            Value = parameter.SelectedValue;
        }

        protected override ValidationErrorType ValidateValue(string value)
        {
            // A null or empty value returns NoError at once, so neither the type checks nor base
            // validation run on it.
            if (string.IsNullOrEmpty(value)) return ValidationErrorType.NoError;

            var err = ValidationErrorType.NoError;

            if (NavigationParameters.AttributeType == InstanceAttributeType.NumericText)
            {
                err = ValidateNumericText(value);
            }

            if (NavigationParameters.AttributeType == InstanceAttributeType.BatchNumber ||
                NavigationParameters.AttributeType == InstanceAttributeType.SerialNumber)
            {
                err = ValidateBatchOrSerialNumber(value);
            }

            // Only NumericText, batch and serial types get the extra checks; any other type goes
            // straight to base validation.
            if (err != ValidationErrorType.NoError) return err;

            return base.ValidateValue(value);
        }

        /// <summary>
        /// Checks that the value is made of digits and has exactly ValueMaxLength characters. A
        /// value too long for a long also fails TryParse and is reported as OnlyDigits, not as a
        /// length error.
        /// </summary>
        private ValidationErrorType ValidateBatchOrSerialNumber(string value)
        {
            if (!long.TryParse(value, out _))
            {
                return ValidationErrorType.OnlyDigits;
            }

            // Any length other than the maximum, shorter or longer, is reported as
            // LengthLessThanMaxLength.
            if (value.Length != ValueMaxLength)
            {
                return ValidationErrorType.LengthLessThanMaxLength;
            }

            return ValidationErrorType.NoError;
        }

        /// <summary>
        /// The checks run in order: digits, then leading zero, then sign, then the upper bound.
        /// Only the first failure is returned.
        /// </summary>
        private ValidationErrorType ValidateNumericText(string value)
        {
            if (!long.TryParse(value, out long numericValue))
            {
                return ValidationErrorType.OnlyDigits;
            }

            // reject leading zeros
            if (numericValue.ToString().Length != value.Length)
            {
                return ValidationErrorType.LeadingZero;
            }

            if (numericValue < 0)
            {
                return ValidationErrorType.LessThanMinValue;
            }

            if (numericValue > MaxNumericTextValue)
            {
                return ValidationErrorType.MoreThanMaxValue;
            }

            return ValidationErrorType.NoError;
        }
	}
}
