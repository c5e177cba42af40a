/*
 * Extends TableView with four bindable properties: two group-header colors, both defaulting to
 * white, and two flags, both defaulting to false, for hiding the first section header and for a
 * large section separator. Each one pairs a static BindableProperty registration with a CLR
 * wrapper that reads and writes through GetValue and SetValue, and the class holds no other logic.
 */
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class ColoredTableView : TableView
    {
        public static BindableProperty GroupHeaderColorProperty = BindableProperty.Create(
            propertyName: "GroupHeaderColor",
            returnType: typeof(Color),
            declaringType: typeof(ColoredTableView),
            defaultValue: Color.White);

        public Color GroupHeaderColor
        {
            get { return (Color)this.GetValue(GroupHeaderColorProperty); }
            set { this.SetValue(GroupHeaderColorProperty, value); }
        }

        /// <summary>
        /// The default is white, the same as GroupHeaderColor, so header text and header background
        /// start out the same color until one of them is set.
        /// </summary>
        public static BindableProperty GroupHeaderBackgroundColorProperty = BindableProperty.Create(
            propertyName: "GroupHeaderBackgroundColor",
            returnType: typeof(Color),
            declaringType: typeof(ColoredTableView),
            defaultValue: Color.White);

        public Color GroupHeaderBackgroundColor
        {
            get { return (Color)this.GetValue(GroupHeaderBackgroundColorProperty); }
            set { this.SetValue(GroupHeaderBackgroundColorProperty, value); }
        }

        /// <summary>
        /// This registration uses nameof, so renaming the wrapper keeps the registered name in
        /// step; the two color registrations above use string literals that must be matched by
        /// hand.
        /// </summary>
        public static BindableProperty IsHideFirstSectionHeaderProperty = BindableProperty.Create(
            propertyName: nameof(IsHideFirstSectionHeader),
            returnType: typeof(bool),
            declaringType: typeof(ColoredTableView),
            defaultValue: false);

        public bool IsHideFirstSectionHeader
        {
            get { return (bool)this.GetValue(IsHideFirstSectionHeaderProperty); }
            set { this.SetValue(IsHideFirstSectionHeaderProperty, value); }
        }

        public static BindableProperty HugeSectionSeparatorProperty = BindableProperty.Create(
            propertyName: nameof(HugeSectionSeparator),
            returnType: typeof(bool),
            declaringType: typeof(ColoredTableView),
            defaultValue: false);

        public bool HugeSectionSeparator
        {
            get { return (bool)this.GetValue(HugeSectionSeparatorProperty); }
            set { this.SetValue(HugeSectionSeparatorProperty, value); }
        }
    }
}
