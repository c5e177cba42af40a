/*
 * Drives a page for entering a single attribute value as text. Prepare reads the attribute type
 * from the navigation parameters to pick a maximum length and, for numeric types, a digits-only
 * pattern. It then sets the initial value after a short delay. Every change of Value runs the
 * virtual ValidateValue and maps its result onto IsAddEnabled, IsValueNotValid and the error text.
 * The add command returns nothing to the caller; instead it publishes a ValueAddedMessage with the
 * trimmed value through the messenger and closes the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using Models.Enums;
using Models.Messages;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using ViewModels.NavigationParameters;

namespace ViewModels
{
    public class AddValuePageViewModel : CommonViewModel<AddValueNavigationParameters>
    {
        private const int LoveMaxLength = 400;
        private const int FreeTextMaxLength = 200;
        private const int TextBoxMaxLength = 800;
        private const int NumericTextMaxLength = 4;
        private const int BatchNumberMaxLength = 12;
        private const int SerialNumberMaxLength = 6;

        private readonly IMvxMessenger messenger;
        /// <summary>
        /// Maps each supported attribute type to its input length limit, and MainProduct reuses the
        /// Love limit of 400. Prepare indexes this dictionary directly, so a type missing here
        /// throws KeyNotFoundException.
        /// </summary>
        protected readonly Dictionary<InstanceAttributeType, int> typeMaxLenghtDictionary;

        private int valueMaxLength;
        private string title;
        private string value;
        private bool isValueNotValid;
        private string valueValidationErrorText;
        private string regexCheckText;
        private AddValueNavigationParameters navigationParameters;
        private bool isAddEnabled;

        public AddValuePageViewModel(
            IMvxMessenger messenger,
            ICommonServiceAgregator commonServiceAgregator)
            : base(commonServiceAgregator)
        {
            this.messenger = messenger;
            // The command is executable only while IsAddEnabled is true; that flag starts false
            // and is set by OnValueChanged.
            AddValueCommand = new MvxAsyncCommand(
                OnAddValueCommand,
                () => IsAddEnabled);

            typeMaxLenghtDictionary = new Dictionary<InstanceAttributeType, int>()
            {
                {InstanceAttributeType.Love, LoveMaxLength},
                {InstanceAttributeType.FreeText, FreeTextMaxLength},
                {InstanceAttributeType.TextBox, TextBoxMaxLength},
                {InstanceAttributeType.NumericText, NumericTextMaxLength},
                {InstanceAttributeType.SerialNumber, SerialNumberMaxLength},
                {InstanceAttributeType.BatchNumber, BatchNumberMaxLength},
                {InstanceAttributeType.MainProduct, LoveMaxLength}
            };
        }

        public int ValueMaxLength
        {
            get { return valueMaxLength; }
            set
            {
                if (valueMaxLength == value) return;
                valueMaxLength = value;
                RaisePropertyChanged(() => ValueMaxLength);
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                if (string.Equals(title, value, StringComparison.Ordinal)) return;
                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string Value
        {
            get { return value; }
            set
            {
                // Validation runs before the notification, including for the delayed initial value
                // set in Prepare, so the Add state always matches the text that arrives.
                if (string.Equals(this.value, value, StringComparison.Ordinal)) return;
                this.value = value;
                OnValueChanged();
                RaisePropertyChanged(() => Value);
            }
        }

        public bool IsValueNotValid
        {
            get { return isValueNotValid; }
            set
            {
                if (isValueNotValid == value) return;
                isValueNotValid = value;
                RaisePropertyChanged(() => IsValueNotValid);
            }
        }

        public string ValueValidationErrorText
        {
            get { return valueValidationErrorText; }
            set
            {
                if (string.Equals(valueValidationErrorText, value, StringComparison.Ordinal)) return;
                valueValidationErrorText = value;
                RaisePropertyChanged(() => ValueValidationErrorText);
            }
        }

        public IMvxAsyncCommand AddValueCommand { get; }

        public string RegexCheckText
        {
            get
            {
                return regexCheckText;
            }
            private set
            {
                if (string.Equals(regexCheckText, value, StringComparison.Ordinal)) return;
                regexCheckText = value;
                RaisePropertyChanged(() => RegexCheckText);
            }
        }

        /// <summary>
        /// The pattern matches one or more ASCII digits and nothing else: "0042" matches, while
        /// "4a" and an empty string do not.
        /// </summary>
        private string NumericRegexExpression { get { return "^[0-9]+$"; } }

        protected AddValueNavigationParameters NavigationParameters
        {
            get { return navigationParameters; }
            set
            {
                if (object.Equals(navigationParameters, value)) return;
                navigationParameters = value;
                RaisePropertyChanged(() => NavigationParameters);
            }
        }

        protected bool IsAddEnabled
        {
            get { return isAddEnabled; }
            set
            {
                if (isAddEnabled == value) return;
                isAddEnabled = value;
                // The command re-queries its predicate before the property notification goes out.
                OnIsAddEnabledChanged();
                RaisePropertyChanged(() => IsAddEnabled);
            }
        }

        protected override bool IsAssignedMessagesQueue => false;

        public override void Prepare(AddValueNavigationParameters parameter)
        {
            NavigationParameters = parameter;
            Title = parameter.Title;
            // For example, NumericText gives ValueMaxLength 4 and sets RegexCheckText to the
            // digits pattern, while FreeText gives 200 and an empty pattern.
            ValueMaxLength = typeMaxLenghtDictionary[parameter.AttributeType];
            SetRegexTextCheck(parameter.AttributeType);

            // set value with delay so that the value is not selected automatically by the binding
            // it should be selected manually on the View
            Task.Delay(100).ContinueWith(t => Value = parameter.SelectedValue);
        }

        /// <summary>
        /// Returns the first failing check: blank input first, then a case-insensitive match
        /// against ExistingItems after trimming. For example, " red " is rejected when "Red"
        /// already exists. Overrides can return the other error kinds, which this method itself
        /// never returns.
        /// </summary>
        protected virtual ValidationErrorType ValidateValue(string value)
        {
            // A null value stays null through the null-conditional chain and is reported as
            // EmptyValue.
            var valueLower = value?.Trim().ToLower();
            if (string.IsNullOrWhiteSpace(valueLower))
            {
                return ValidationErrorType.EmptyValue;
            }

            if (NavigationParameters.ExistingItems.Select(i => i.ToLower()).Contains(valueLower))
            {
                return ValidationErrorType.ValueExisting;
            }

            return ValidationErrorType.NoError;
        }

        private void OnValueChanged()
        {
            var error = ValidateValue(Value);

            IsAddEnabled = error == ValidationErrorType.NoError;
            // An empty value disables Add without flagging the field as invalid, so a cleared box
            // shows no error state.
            IsValueNotValid = error != ValidationErrorType.EmptyValue && error != ValidationErrorType.NoError;

            if (IsAddEnabled == false)
            {
                // EmptyValue, OnlyDigits and LessThanMinValue have no case here, so for them the
                // previous error text is left as it was.
                switch (error)
                {
                    case ValidationErrorType.ValueExisting:
                        ValueValidationErrorText = TextSource.GetText("ValueMustBeUnique");
                        break;
                    case ValidationErrorType.MoreThanMaxValue:
                        ValueValidationErrorText = TextSource.GetText("MoreThanMaxValue");
                        break;
                    case ValidationErrorType.LeadingZero:
                        ValueValidationErrorText = TextSource.GetText("LeadingZero");
                        break;
                    case ValidationErrorType.LengthLessThanMaxLength:
                        // The current limit is filled into the localized template, for example 6
                        // for a serial number.
                        ValueValidationErrorText = string.Format(TextSource.GetText(
                            "LengthLessThanMaxLength"), ValueMaxLength);
                        break;
                }
            }
            else
            {
                ValueValidationErrorText = string.Empty;
            }
        }

        private void OnIsAddEnabledChanged()
        {
            AddValueCommand.RaiseCanExecuteChanged();
        }

        private async Task OnAddValueCommand()
        {
            if (IsValueNotValid == false)
            {
                // Disabling Add first makes the bound command report that it cannot execute while
                // the page closes.
                IsAddEnabled = false;
                // Receivers get the trimmed value, or an empty string when Value is null.
                messenger.Publish(new ValueAddedMessage(this) { Value = Value?.Trim() ?? string.Empty });
                await Close().ConfigureAwait(false);
            }
        }

        private void SetRegexTextCheck(InstanceAttributeType type)
        {
            RegexCheckText = IsNumericType(type) ? NumericRegexExpression : string.Empty;
        }

        /// <summary>
        /// Numeric text, batch number and serial number types all share the digits-only pattern.
        /// </summary>
        private bool IsNumericType(InstanceAttributeType type)
        {
            return type == InstanceAttributeType.NumericText
                || type == InstanceAttributeType.BatchNumber
                || type == InstanceAttributeType.SerialNumber;
        }

        /// <summary>
        /// These are the results a validation can report, and OnValueChanged maps some of them to
        /// localized error text.
        /// </summary>
        protected enum ValidationErrorType
        {
            NoError,
            ValueExisting,
            EmptyValue,
            MoreThanMaxValue,
            OnlyDigits,
            LessThanMinValue,
            LeadingZero,
            LengthLessThanMaxLength,
        }
    }
}
