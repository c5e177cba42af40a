// Stands in for Xamarin.Forms.Platform.Android's ResourcesProvider: the Device.Styles.* styles.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Headless
{
    public class HeadlessSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            // Fixed font sizes and no text colours here, where Android takes these styles from the
            // theme's text appearances.
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(24, FontAttributes.Bold),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(16, FontAttributes.None),
                [Device.Styles.BodyStyleKey] = LabelStyle(16, FontAttributes.None),
                [Device.Styles.CaptionStyleKey] = LabelStyle(12, FontAttributes.None),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(16, FontAttributes.None),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14, FontAttributes.None),
            };
        }

        private static Style LabelStyle(double fontSize, FontAttributes attributes)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            style.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = attributes });
            return style;
        }
    }
}
