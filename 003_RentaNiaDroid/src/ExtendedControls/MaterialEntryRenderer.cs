using System;
using System.ComponentModel;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Text;
using Android.Text.Method;
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.TextField;
using MvvmCross;
using MvvmCross.Logging;
using RentaNia.ExtendedControls;
using RentaNia.Extensions;
using RentaNia.Droid.ExtendedControls;
using RentaNia.Droid.Extensions;
using RentaNia.Droid.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

[assembly: ExportRenderer(typeof(MaterialEntry), typeof(MaterialEntryRenderer))]
namespace RentaNia.Droid.ExtendedControls
{
    /// <summary>
    /// Handles rendering of the MaterialEntry control. Overrides the functionality of the Entry class.
    /// </summary>
    public class MaterialEntryRenderer : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<MaterialEntry, TextInputLayout>, ITextWatcher, TextView.IOnEditorActionListener
    {
        private readonly IMvxLog logger;

        /// <summary>
        /// Entry has focus
        /// </summary>
        private bool hasFocus;

        /// <summary>
        /// Default text color for the EditText field
        /// </summary>
        private ColorStateList defaultTextColor;

        /// <summary>
        /// Entry constructor
        /// </summary>
        /// <param name="context">Android context</param>
        public MaterialEntryRenderer(Android.Content.Context context) : base(context)
        {
            // With AutoPackage off the base renderer does not wrap the control, so the
            // TextInputLayout set in OnElementChanged is the native view.
            AutoPackage = false;

            logger = Mvx.IoCProvider.Resolve<IMvxLog>();
        }
        /// <summary>
        /// Gets the native edit text
        /// </summary>
        protected EditText EditText => Control.EditText;

        /// <summary>
        /// Notify keyboard listeners with ime action 
        /// </summary>
        /// <param name="v">text</param>
        /// <param name="actionId">ime action</param>
        /// <param name="keyEvent">keyEvent</param>
        /// <returns>result true for success</returns>
        public bool OnEditorAction(TextView v, ImeAction actionId, Android.Views.KeyEvent keyEvent)
        {
            // Only the Done action is handled; returning false for others lets the EditText do its
            // default handling.
            if (actionId == ImeAction.Done)
            {

                Control.ClearFocus();
                HideKeyboard();
                ((IEntryController)Element).SendCompleted();
                return true;
            }
            return false;
        }

        public virtual void AfterTextChanged(IEditable str)
        {
        }

        public virtual void BeforeTextChanged(Java.Lang.ICharSequence str, int start, int count, int after)
        {
        }

        /// <summary>
        /// Each keystroke pushes the full text back to the element; SetText later skips the write
        /// when both already match, which stops a feedback loop.
        /// </summary>
        public virtual void OnTextChanged(Java.Lang.ICharSequence str, int start, int before, int count)
        {
            ((IElementController)Element).SetValueFromRenderer(Xamarin.Forms.Entry.TextProperty, str.ToString());
        }


        /// <summary>
        /// Creates the native control
        /// </summary>
        /// <returns>The native text input layout</returns>
        protected override TextInputLayout CreateNativeControl()
        {
            var mEntry = new TextInputLayout(Context);

            // The underline tint starts as the placeholder colour until focus or the colour
            // setters change it.
            EditText _editText = new TextInputEditText(Context)
            {
                SupportBackgroundTintList = ColorStateList.ValueOf(GetPlaceholderColor())
            };
            _editText.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);

            mEntry.AddView(_editText);
            return mEntry;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<MaterialEntry> elemChanged)
        {
            base.OnElementChanged(elemChanged);

            // The old focus handler is removed before a new native control is created, so the old
            // EditText doesn't keep reporting to this renderer.
            if (elemChanged.OldElement != null && Control != null)
            {
                EditText.FocusChange -= ControlOnFocusChange;
            }

            if (elemChanged.NewElement != null)
            {
                var mEntry = CreateNativeControl();
                SetNativeControl(mEntry);

                if (!string.IsNullOrWhiteSpace(Element.AutomationId))
                {
                    EditText.ContentDescription = Element.AutomationId;
                }
                this.defaultTextColor = EditText.TextColors;
                this.Focusable = true;
                this.EditText.ShowSoftInputOnFocus = true;

                EditText.FocusChange += ControlOnFocusChange;
                EditText.AddTextChangedListener(this);
                EditText.SetOnEditorActionListener(this);
                // The eye toggle touch listener is only attached when IsPassword is true at
                // creation; turning IsPassword on later does not add it.
                if (Element.IsPassword)
                {
                    EditText.SetOnTouchListener(new PasswordVisibilityTouchListener());
                }
                //Have Done as the Default keyboard button
                EditText.ImeOptions = ImeAction.Done;

                // Set the control with all the properties we want to override
                SetText();
                // SetText runs before SetInputType, so on first render the eye icon is chosen
                // before the password transformation is applied.
                SetHintText();
                SetErrorText();
                SetFontAttributesSizeAndFamily();
                SetInputType();
                SetTextColor();
                SetHorizontalTextAlignment();
                SetFloatingHintEnabled();
                SetIsEnabled();
                // SetErrorDisplay only runs here, so later changes to ErrorDisplay have no effect.
                SetErrorDisplay();
                SetLabelAndUnderlineColor();
                SetErrorImage();
                SetErrorColor();
                SetInputFilters();
            }
        }

        /// <summary>
        /// Handles changing the custom properties that are declared in MaterialEntry control
        /// </summary>
        /// <param name="sender">Object that triggers this method. In most cases is the custom Entry</param>
        /// <param name="eventArg">Event args</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs eventArg)
        {
            base.OnElementPropertyChanged(sender, eventArg);

            if (eventArg.PropertyName == Xamarin.Forms.Entry.PlaceholderProperty.PropertyName)
            {
                this.SetHintText();
            }
            else if (eventArg.PropertyName == MaterialEntry.ErrorTextProperty.PropertyName)
            {
                this.SetErrorText();
            }
            else if (eventArg.PropertyName == Xamarin.Forms.Entry.IsPasswordProperty.PropertyName ||
                     eventArg.PropertyName == Xamarin.Forms.InputView.KeyboardProperty.PropertyName)
            {
                this.SetInputType();
            }
            else if (eventArg.PropertyName == Xamarin.Forms.Entry.TextProperty.PropertyName)
            {
                this.SetText();
            }
            else if (eventArg.PropertyName == Xamarin.Forms.Entry.HorizontalTextAlignmentProperty.PropertyName)
            {
                this.SetHorizontalTextAlignment();
            }
            else if (eventArg.PropertyName == MaterialEntry.FloatingHintEnabledProperty.PropertyName)
            {
                this.SetFloatingHintEnabled();
            }
            else if (eventArg.PropertyName == VisualElement.IsEnabledProperty.PropertyName)
            {
                this.SetIsEnabled();
            }
            else if (eventArg.PropertyName == Xamarin.Forms.Entry.FontAttributesProperty.PropertyName ||
                     eventArg.PropertyName == Xamarin.Forms.Entry.FontFamilyProperty.PropertyName ||
                     eventArg.PropertyName == Xamarin.Forms.Entry.FontSizeProperty.PropertyName)
            {
                this.SetFontAttributesSizeAndFamily();
            }
            else if (eventArg.PropertyName == MaterialEntry.ActivePlaceholderColorProperty.PropertyName ||
                     eventArg.PropertyName == Xamarin.Forms.Entry.PlaceholderColorProperty.PropertyName)
            {
                this.SetLabelAndUnderlineColor();
            }
            else if (eventArg.PropertyName == Xamarin.Forms.Entry.TextColorProperty.PropertyName)
            {
                this.SetTextColor();
            }
            else if (eventArg.PropertyName == MaterialEntry.ErrorColorProperty.PropertyName)
            {
                this.SetErrorColor();
            }
            else if (eventArg.PropertyName == MaterialEntry.IsErrorProperty.PropertyName)
            {
                // IsError affects both the message and the icon, so both are refreshed together.
                this.SetErrorText();
                this.SetErrorImage();
            }
            else if (eventArg.PropertyName == Xamarin.Forms.InputView.MaxLengthProperty.PropertyName
                || eventArg.PropertyName == MaterialEntry.RegexExpressionStringProperty.PropertyName)
            {
                this.SetInputFilters();
            }
        }
        /// <summary>
        /// Handles the focus changed event
        /// </summary>
        /// <param name="sender">EditText</param>
        /// <param name="args">Focus changed event arguments</param>
        private void ControlOnFocusChange(object sender, global::Android.Views.View.FocusChangeEventArgs args)
        {
            try
            {
                this.hasFocus = args.HasFocus;

                if (this.hasFocus)
                {
                    var manager = (InputMethodManager)global::Android.App.Application.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
                    // Focus is requested again and the keyboard shown after a 100 ms delay, since
                    // showing it straight away in the focus callback can be ignored.
                    this.EditText.PostDelayed(() => 
                    {
                        try
                        {
                            EditText.RequestFocus();
                            manager.ShowSoftInput(EditText, 0); 
                        } catch (Exception ex)
                        {
                            logger.ErrorException("MaterialEntryRenderer Failed to show soft input",ex);
                        }
                    }, 100);
                }

                

                // IsFocused can only be set through its internal key, which is read by reflection
                // by name; a renamed field there would break this line.
                BindablePropertyKey isFocusedPropertyKey = Element.GetInternalField<BindablePropertyKey>("IsFocusedPropertyKey");

                ((IElementController)Element).SetValueFromRenderer(isFocusedPropertyKey, this.hasFocus);

                // Gets the Control EditText field to check if it is focus,
                // because in mtrl, TextInputLayout is not focused if the EditText is focused
                // and TextInputLayout is not focused if the users click the placeholder label.
                this.SetUnderlineColor(this.hasFocus ? this.GetActivePlaceholderColor() : this.GetUnderlineColor());
            }
            catch (Java.Lang.Exception ex)
            {
                logger.ErrorException("MaterialEntryRenderer Failed to handle focus changed", ex);
            }
        }


        /// <summary>
        /// Gets the native Android color value of the hint text of an Entry
        /// </summary>
        /// <returns>The placeholder color.</returns>
        protected Android.Graphics.Color GetPlaceholderColor()
        {
            return Element.PlaceholderColor.ToAndroid();
        }

        /// <summary>
        /// Gets the native Placeholder active color of the Entry.
        /// </summary>
        /// <returns>The active placeholder color.</returns>
        private Android.Graphics.Color GetActivePlaceholderColor()
        {
            // An unset active colour falls back to the theme's colorControlActivated.
            return Element.ActivePlaceholderColor.ToAndroid(global::Android.Resource.Attribute.ColorControlActivated, Context);
        }


        /// <summary>
        /// Gets the native underline color.
        /// </summary>
        /// <returns>The underline color.</returns>
        protected Android.Graphics.Color GetUnderlineColor()
        {
            return Element.UnderlineColor.ToAndroid();
        }

        /// <summary>
        /// Sets the Hint Text color and UnderLine Color by checking the active or inactive the actions performed on the Entry field
        /// </summary>
        protected virtual void SetLabelAndUnderlineColor()
        {
            var activeColor = this.GetActivePlaceholderColor();
            // The hint appearance is set before the hint colour, since the appearance can carry
            // its own colour that would otherwise override it.
            Control.SetHintTextAppearance(Resource.Style.TextAppearance_App_Hint);
            Control.DefaultHintTextColor = ColorStateList.ValueOf(GetPlaceholderColor());
            SetUnderlineColor(hasFocus ? activeColor : GetUnderlineColor());
        }

        /// <summary>
        /// Sets the underline color when TextInputLayout has focus
        /// so that users know which field of the TextInputLayout they are operating.
        /// </summary>
        /// <param name="color">Color set by user or default values for the underline</param>
        private void SetUnderlineColor(Android.Graphics.Color color)
        {
            ((AndroidX.Core.View.ITintableBackgroundView)EditText).SupportBackgroundTintList = ColorStateList.ValueOf(color);
        }

        /// <summary>
        /// Sets the text on the EditText box
        /// </summary>
        private void SetText()
        {
            if (this.EditText.Text != this.Element.Text)
            {
                this.EditText.Text = this.Element.Text;
                // After a programmatic change the cursor is moved to the end only while focused,
                // so typing continues after the new text.
                if (this.EditText.IsFocused)
                {
                    this.EditText.SetSelection(this.EditText.Text.Length);
                }
            }
            if (Element.IsPassword)
            {
                SetupVisibilityPasswordButton();
            }
        }

        /// <summary>
        /// Sets the built in password visibility toggle button
        /// </summary>
        private void SetupVisibilityPasswordButton()
        {
            // A null TransformationMethod means the password is showing, so the plain eye icon is
            // used; otherwise the crossed-out one.
            var iconDrawable = EditText.TransformationMethod == null
                ? Resource.Mipmap.ic_eye_black_no_margin
                : Resource.Mipmap.ic_eye_off_black_no_margin;

            EditText.SetCompoundDrawablesRelativeWithIntrinsicBounds(
                0,
                0,
                string.IsNullOrEmpty(EditText.Text) ? 0 : iconDrawable,
                0);
        }

        /// <summary>
        /// Sets the float label hint to the control
        /// </summary>
        private void SetHintText()
        {
            this.Control.Hint = this.Element.Placeholder;
        }

        /// <summary>
        /// Sets the text font color to the EditText
        /// </summary>
        private void SetTextColor()
        {
            // Color.Default restores the colour list captured when the control was created instead
            // of forcing a single colour.
            if (this.Element.TextColor == Xamarin.Forms.Color.Default)
            {
                this.EditText.SetTextColor(this.defaultTextColor);
            }
            else
            {
                this.EditText.SetTextColor(this.Element.TextColor.ToAndroid());
            }
        }

        /// <summary>
        /// Sets the error text color
        /// </summary>
        private void SetErrorColor()
        {
            // ErrorColor is a non-null value type, so this only fails when Element is null.
            if (this.Element?.ErrorColor is Xamarin.Forms.Color errColor)
            {
                var color = errColor.ToAndroid();
                this.Control.SetErrorTextColor(ColorStateList.ValueOf(color));
            }
        }

        /// <summary>
        /// Sets the horizontal text alignment
        /// </summary>
        private void SetHorizontalTextAlignment()
        {
            switch (this.Element.HorizontalTextAlignment)
            {
                case TextAlignment.Center:
                    {
                        EditText.Gravity = Android.Views.GravityFlags.CenterHorizontal;
                        break;
                    }

                case TextAlignment.End:
                    {
                        // Right and Left are absolute, so in right-to-left layouts End and Start
                        // are not mirrored.
                        EditText.Gravity = Android.Views.GravityFlags.Right;
                        break;
                    }

                default:
                    {
                        EditText.Gravity = Android.Views.GravityFlags.Left;
                        break;
                    }
            }
        }

        /// <summary>
        /// Determine if the floating label animation will be enabled or not
        /// </summary>
        public void SetFloatingHintEnabled()
        {
            this.Control.HintEnabled = this.Element.FloatingHintEnabled;
            this.Control.HintAnimationEnabled = this.Element.FloatingHintEnabled;
            // Fonts are applied again after the hint flags change, so the layout's hint keeps the
            // element's typeface.
            this.SetFontAttributesSizeAndFamily();
        }

        /// <summary>
        /// Determine if the error message area will be displayed or not
        /// </summary>
        public void SetErrorDisplay()
        {
            var errDisplayType = this.Element.ErrorDisplay;

            // Any other ErrorDisplay value leaves ErrorEnabled as it was.
            if (errDisplayType == ErrorDisplay.Static)
            {
                this.Control.ErrorEnabled = true;
            }
            else if (errDisplayType == ErrorDisplay.NoSpace)
            {
                this.Control.ErrorEnabled = false;
            }
        }

        /// <summary>
        /// Hides the keyboard when the control is no longer the focus
        /// </summary>
        protected void HideKeyboard()
        {
            var manager = (InputMethodManager)global::Android.App.Application.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
            manager.HideSoftInputFromWindow(EditText.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Sets the size and font family the EditText
        /// </summary>
        private void SetFontAttributesSizeAndFamily()
        {
            this.EditText.Typeface = this.Control.Typeface = Xamarin.Forms.Font.OfSize(this.Element.FontFamily, this.Element.FontSize).WithAttributes(this.Element.FontAttributes).ToTypeface();
            this.EditText.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)this.Element.FontSize);
        }

        /// <summary>
        /// Sets the error message to the control
        /// </summary>
        private void SetErrorText()
        {
            // The message appears only when IsError is set and the text is not empty; null clears
            // it.
            this.Control.Error = (this.Element.IsError && !string.IsNullOrEmpty(this.Element.ErrorText)) ? this.Element.ErrorText : null;
        }

        /// <summary>
        /// Sets if the EditText is enabled or not
        /// </summary>
        private void SetIsEnabled()
        {
            this.EditText.Enabled = this.Element.IsEnabled;
        }

        /// <summary>
        /// Sets the error image to the icon of the EditText
        /// </summary>
        private void SetErrorImage()
        {
            // Only the part before the first dot is used, so "warn.icon.png" looks up "warn";
            // resource names are matched in lower case.
            var imageName = !string.IsNullOrEmpty(this.Element.ErrorImageSource) ? this.Element.ErrorImageSource?.Split('.')[0] : null;
            var package = this.Context.PackageName;
            var imageType = "drawable";

            // No icon is set or cleared when ErrorImageSource is empty, so the password eye icon
            // stays untouched in that case.
            if (imageName != null && this.Element.IsError)
            {
                // An unknown name gives id 0, for which no drawable is found.
                int resId = Context.Resources.GetIdentifier(imageName.ToLowerInvariant(), imageType, package);
                Android.Graphics.Drawables.Drawable drawable = resId != 0 ? AndroidX.Core.Content.ContextCompat.GetDrawable(Context, resId) : null;
                this.EditText.SetCompoundDrawablesWithIntrinsicBounds(null, null, drawable, null);
            }
            else if (imageName != null)
            {
                // Clearing the end icon here also removes the password eye icon until SetText runs
                // again.
                this.EditText.SetCompoundDrawablesWithIntrinsicBounds(null, null, null, null);
            }
        }

        /// <summary>
        /// Sets the input type to specify which keyboard to use for the Entry
        /// </summary>
        private void SetInputType()
        {
            // The keyboard mapping is applied first; the password variations below are then OR-ed
            // onto that class.
            this.EditText.InputType = this.Element.Keyboard.ToInputType();
            //Check if user wanted a text input type with the password option 
            //with the Flags constant passwordFlag (1) and Types constant passwordType (128)
            if (this.Element.IsPassword && ((int)this.EditText.InputType & (int)InputTypes.ClassText) == (int)InputTypes.ClassText)
            {
                // Setting TransformationMethod after InputType matters, because changing InputType
                // can replace the transformation.
                this.EditText.TransformationMethod = new PasswordTransformationMethod();
                this.EditText.InputType = this.EditText.InputType | InputTypes.TextVariationPassword;
            }
            //Check if user wanted a number input type with the password option 
            //with the Flags constant passwordFlag (2) and Types constant passwordType (16)
            if (this.Element.IsPassword && ((int)this.EditText.InputType & (int)InputTypes.ClassNumber) == (int)InputTypes.ClassNumber)
            {
                this.EditText.TransformationMethod = new PasswordTransformationMethod();
                this.EditText.InputType = this.EditText.InputType | InputTypes.NumberVariationPassword;
            }
        }

        /// <summary>
        /// Sets an EditText to specify a max length and/or regex expression filter to only allow specific input
        /// </summary>
        private void SetInputFilters()
        {
            // Despite its name, this flag is true when no regex is set.
            var regexExpressionSet = string.IsNullOrEmpty(Element.RegexExpressionString);
            // A MaxLength of 0 or less means no length limit.
            var maxLengthSet = Element.MaxLength > 0;

            ///Return if no input filters are set
            if (regexExpressionSet && !maxLengthSet)
                return;

            List<IInputFilter> stripesFilters = new List<IInputFilter>();
            if (!regexExpressionSet)
                stripesFilters.Add(new RegexInputFilter(Element.RegexExpressionString));
            if (maxLengthSet)
                stripesFilters.Add(new InputFilterLengthFilter(Element.MaxLength));


            // SetFilters replaces all existing filters, so the regex and length filters are always
            // set together.
            EditText.SetFilters(stripesFilters.ToArray());
        }
    }
}
