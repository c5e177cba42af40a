/*
 * Builds, in code, a list cell for item search results. A rounded letter badge sits in a fixed
 * 54-unit left column. To its right, a three-row stack shows the title, the installer, and a
 * project-path row with an icon, and a separator spans both columns. Styles and sizes are looked
 * up by key through FindStaticResource, and bindings read ItemType, Color, Title, Installer and
 * Path from the cell's BindingContext.
 */
using RentaNia.Converters;
using RentaNia.ExtendedControls;
using Xamarin.Forms;

namespace RentaNia.Themes
{
    public partial class DataTemplates : ResourceDictionary
    {
        private ViewCell CreateItemsSearchViewCell()
        {
            var rootGrid = new Grid
            {
                ColumnSpacing = 0,
                MinimumHeightRequest = (double)FindStaticResource("ItemsSearchListViewMinRowHeight")
            };
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(54) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var badgeGrid = new Grid();
            Grid.SetColumn(badgeGrid, 0);
            var hexToColorConverter = new HexToColorConverter();
            var itemTypeToLetterConverter = new ItemTypeToLetterConverter();
            // The bindings below use these converter instances directly; these entries only expose
            // the same instances by key inside the badge grid.
            badgeGrid.Resources.Add("HexToColorConverter", hexToColorConverter);
            badgeGrid.Resources.Add("ItemTypeToLetterConverter", itemTypeToLetterConverter);

            var badgeLabel = new RoundedCornersLabel
            {
                Style = (Style)FindStaticResource("RoundedCornerLabelsStyle"),
                Margin = new Thickness(6, 0, 0, 0)
            };
            Grid.SetColumn(badgeLabel, 0);
            badgeLabel.SetBinding(Label.TextProperty, new Binding("ItemType", converter: itemTypeToLetterConverter));
            badgeLabel.SetBinding(RoundedCornersLabel.RoundedBackgroundColorProperty, new Binding("Color", converter: hexToColorConverter));
            // iOS gets a radius of 16, Android 100, and any other platform 0.
            double cornerRadius = Device.RuntimePlatform == Device.iOS ? 16d
                : Device.RuntimePlatform == Device.Android ? 100d
                : 0d;
            badgeLabel.SetValue(RoundedCornersLabel.CornerRadiusProperty, cornerRadius);
            badgeGrid.Children.Add(badgeLabel);
            rootGrid.Children.Add(badgeGrid);

            var detailsGrid = new Grid
            {
                Margin = new Thickness(0, 4, 16, 0),
                RowSpacing = 0
            };
            Grid.SetColumn(detailsGrid, 1);
            // The two star rows split whatever height the fixed third row leaves in a 0.5 : 0.45
            // ratio, so 95 spare units become 50 and 45.
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.45, GridUnitType.Star) });
            // As with the minimum height, this unbox throws if the key is missing or is not a
            // GridLength.
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)FindStaticResource("ItemsSearchProjectPathHeight") });

            var titleLabel = new Label
            {
                Style = (Style)FindStaticResource("MultiLineTruncatedLabelTemplatesStyle"),
                FontSize = 16
            };
            titleLabel.SetBinding(Label.TextProperty, "Title");
            Grid.SetRow(titleLabel, 0);
            detailsGrid.Children.Add(titleLabel);

            var installerLabel = new Label
            {
                VerticalOptions = LayoutOptions.End,
                Style = (Style)FindStaticResource("LabelSmallSearchStyle")
            };
            Grid.SetRow(installerLabel, 1);
            installerLabel.SetBinding(Label.TextProperty, "Installer");
            detailsGrid.Children.Add(installerLabel);

            var pathLayout = new StackLayout
            {
                Style = (Style)FindStaticResource("BottomSearchTemplateStackLayoutStyle")
            };
            Grid.SetRow(pathLayout, 2);

            var projectImage = new Image
            {
                Style = (Style)FindStaticResource("CenteredImageStyle"),
                HeightRequest = 16,
                WidthRequest = 16,
                Source = "ic_gray_project.png",
                Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, -2, 0, 0) : default(Thickness)
            };
            pathLayout.Children.Add(projectImage);

            var pathLabel = new Label
            {
                Style = (Style)FindStaticResource("LabelSmallSearchStyle"),
                VerticalOptions = LayoutOptions.Center
            };
            pathLabel.SetBinding(Label.TextProperty, "Path");
            pathLayout.Children.Add(pathLabel);

            detailsGrid.Children.Add(pathLayout);
            rootGrid.Children.Add(detailsGrid);

            var separator = new BoxView
            {
                Style = (Style)FindStaticResource("ItemSeparatorBoxViewStyle")
            };
            // The root grid defines no rows, so the separator shares the single implicit row with
            // both columns and relies on its style for placement.
            Grid.SetColumnSpan(separator, 2);
            rootGrid.Children.Add(separator);

            return new ViewCell { View = rootGrid };
        }

        /// <summary>
        /// Looks in this dictionary first, then in the application's resources, so a local key
        /// hides an application-wide one with the same name.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (TryGetValue(key, out object value))
                return value;
            // Returns null when no application exists yet or neither dictionary has the key.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
