/*
 * Lets a DatePicker hold no date by keeping a two-way bindable DateTime?, NullableDate, in step
 * with the base Date. OnPropertyChanged copies each change in one property into the other.
 * Focusing an empty picker seeds Date with today. Losing focus re-raises Date and fires this
 * class's DateChanged, but only on iOS or while the shared IsDatePickerClosed flag is false. An
 * empty picker gets HeightRequest 1, and a dated one gets -1.
 */
using System;
using MvvmCross;
using MvvmCross.Logging;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class ExtendedDatePicker : DatePicker
    {
        /// <summary>
        /// This field is static, so every picker instance shares one value; OnDateChanged sets it
        /// to true, and nothing in this class sets it to false.
        /// </summary>
        public static bool IsDatePickerClosed = true;

        public ExtendedDatePicker() : base()
        {
            Format = "yyyy\\/MM\\/dd ";
            DateChanged += OnDateChanged;
        }

        /// <summary>
        /// This declaration hides the base DatePicker event, and the class raises it only from the
        /// focus-loss branch below.
        /// </summary>
        public event EventHandler DateChanged;
        public static readonly BindableProperty NullableDateProperty = BindableProperty.Create(
            propertyName: nameof(NullableDate),
            returnType: typeof(DateTime?),
            declaringType: typeof(ExtendedDatePicker),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: NullableDatePropertyChanged);

        public DateTime? NullableDate
        {
            get => (DateTime?)GetValue(NullableDateProperty);
            set => SetValue(NullableDateProperty, value);
        }

        private static void NullableDatePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((ExtendedDatePicker)bindable).UpdateDate();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext != null)
            {
                UpdateDate();
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            try
            {
                base.OnPropertyChanged(propertyName);
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider.CanResolve<IMvxLog>())
                {
                    Mvx.IoCProvider
                        .Resolve<IMvxLog>()
                        .ErrorException("ExtendedDatePicker Failed to handle property changed", ex);
                }
            }

            if (propertyName == IsFocusedProperty.PropertyName)
            {
                if (IsFocused)
                {
                    // This gives the native dialog a starting date, while NullableDate stays null
                    // because the Date branch below skips copying while the picker is focused and
                    // empty.
                    if (!NullableDate.HasValue) Date = DateTime.Today;
                }
                else
                {
                    if (Device.RuntimePlatform == Device.iOS || !IsDatePickerClosed)
                    {
                        // Re-raising Date runs the Date branch while the picker is unfocused, so
                        // Date is copied into NullableDate even when the user accepts the preset
                        // date unchanged.
                        OnPropertyChanged(DateProperty.PropertyName);
                        DateChanged?.Invoke(this, null);
                    }
                }
            }

            if (propertyName == DateProperty.PropertyName)
            {
                if (!IsFocused || NullableDate.HasValue) NullableDate = Date;
            }

            if (propertyName == NullableDateProperty.PropertyName)
            {
                if (NullableDate.HasValue) Date = NullableDate.Value;
            }
        }

        private void UpdateDate()
        {
            if (NullableDate.HasValue)
            {
                Date = NullableDate.Value;
                // A HeightRequest of -1 returns to automatic sizing, while 1 collapses an empty
                // picker to a one-unit line.
                HeightRequest = -1;
            }
            else
            {
                HeightRequest = 1;
            }
        }

        void OnDateChanged(object sender, EventArgs e)
        {
            IsDatePickerClosed = true;
        }
    }
}
