using System;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextCellWithHorizontalAlign : ViewCell
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title),
            typeof(string),
            typeof(TextCellWithHorizontalAlign),
            propertyChanged: TitlePropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// This change callback writes straight into the named detail label; no binding links the
        /// two.
        /// </summary>
        public static readonly BindableProperty DetailProperty = BindableProperty.Create(nameof(Detail),
            typeof(string),
            typeof(TextCellWithHorizontalAlign),
             propertyChanged: DetailPropertyPropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The name string must match the HasSeparator property and the Path in the XAML binding,
        /// or the separator's visibility stops following it.
        /// </summary>
        public static readonly BindableProperty HasSeparatorProperty = BindableProperty.Create("HasSeparator",
            typeof(bool),
            typeof(TextCellWithHorizontalAlign), true, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// This property is used to Get-Set Style to the Title field (It is the use to assigned the style to the TextCell with all properties like font color, font Style, lablel position, LineBreakMode etc).
        /// </summary>
        public static readonly BindableProperty TitleStyleProperty = BindableProperty.Create(nameof(TitleStyle), typeof(Style), typeof(TextCellWithHorizontalAlign),
 defaultValue: null, propertyChanged: TitleStylePropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// This property is used to Get-Set Style to the Detail field (It is the use to assigned the style to the TextCell with all properties like font color, font Style, lablel position, LineBreakMode etc).
        /// </summary>
        public static readonly BindableProperty DetailsStyleProperty = BindableProperty.Create("DetailsStyle", typeof(Style), typeof(TextCellWithHorizontalAlign),
 defaultValue: null, propertyChanged: DetailsStylePropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        public TextCellWithHorizontalAlign()
        {
            // This creates the title and detail labels that the change callbacks write to, so it
            // must run before any property is set.
            InitializeComponent();
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Detail
        {
            get { return (string)GetValue(DetailProperty); }
            set { SetValue(DetailProperty, value); }
        }

        /// <summary>
        /// There is no change callback. The separator BoxView binds its IsVisible to this property
        /// by x:Reference, and the default of true shows the separator.
        /// </summary>
        public bool HasSeparator
        {
            get { return (bool)GetValue(HasSeparatorProperty); }
            set { SetValue(HasSeparatorProperty, value); }
        }

        /// <summary>
        /// This property is used to Get-Set Style to the Title field (It is the use to assigned the style to the TextCell with all properties like font color, font Style and all.)
        /// </summary>
        public Style TitleStyle
        {
            get { return (Style)this.GetValue(TitleStyleProperty); }
            set { this.SetValue(TitleStyleProperty, value); }
        }

        /// <summary>
        /// This property is used to Get-Set Style to the Detail field (It is the use to assigned the style to the TextCell with all properties like font color, font Style and all.)
        /// </summary>
        public Style DetailsStyle
        {
            get { return (Style)this.GetValue(DetailsStyleProperty); }
            set { this.SetValue(DetailsStyleProperty, value); }
        }

        /// <summary>
        ///Details of Detail for propertyChanged method
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void DetailPropertyPropertyChanged(BindableObject bindable, object oldValue,
    object newValue)
        {
            TextCellWithHorizontalAlign control = bindable as TextCellWithHorizontalAlign;
            if (control != null)
            {
                // A null Detail shows as an empty label. The label text is only updated here, so
                // while Detail stays at its null default the label shows no text.
                control.detail.Text = newValue == null ? string.Empty : newValue.ToString();
            }
        }

        /// <summary>
        ///Details of Title for propertyChanged method
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void TitlePropertyChanged(BindableObject bindable, object oldValue,
            object newValue)
        {
            TextCellWithHorizontalAlign control = bindable as TextCellWithHorizontalAlign;
            if (control != null)
            {
                // A null Title shows as an empty label. The label text is only updated here, so
                // while Title stays at its null default the label shows no text.
                control.title.Text = newValue == null ? string.Empty : newValue.ToString();
            }
        }

        /// <summary>
        /// Details of Title Style for propertyChanged method
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void TitleStylePropertyChanged(BindableObject bindable, object oldValue,
            object newValue)
        {
            // check for setting of same style
            if (System.Object.ReferenceEquals(oldValue, newValue))
            {
                return;
            }

            TextCellWithHorizontalAlign control = bindable as TextCellWithHorizontalAlign;
            if (control != null)
            {
                // This replaces the style set in XAML on the label. Setting null leaves the label
                // without that style. While TitleStyle stays at its null default, the XAML style
                // stays in place.
                control.title.Style = newValue as Style;
            }
        }

        /// <summary>
        /// Details of Detail Style for propertyChanged method
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private static void DetailsStylePropertyChanged(BindableObject bindable, object oldValue,
            object newValue)
        {
            // check for setting of same style
            if (System.Object.ReferenceEquals(oldValue, newValue))
            {
                return;
            }

            TextCellWithHorizontalAlign control = bindable as TextCellWithHorizontalAlign;
            if (control != null)
            {
                // This replaces the style set in XAML on the label. Setting null leaves the label
                // without that style. While DetailsStyle stays at its null default, the XAML style
                // stays in place.
                control.detail.Style = newValue as Style;
            }


        }
    }
}
