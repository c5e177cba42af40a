/*
 * Builds in code a list-view cell for one search result. The row has a fixed icon column and a
 * text column: a bound Title sits above a project icon and a bound Path, and a separator spans the
 * whole row. Every style and size comes from FindResource, which checks each dictionary in
 * parentValues in order, then the application resources, and throws when no dictionary has the
 * key. The binding context needs Title and Path properties, and the margins change for iOS and
 * Android.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace RentaNia.Themes
{
    public partial class DataTemplates : ResourceDictionary
    {
        private sealed partial class ResourceTemplate
        {
            internal object LoadDataTemplate()
            {
                var rowGrid = new Grid { ColumnSpacing = 0d };
                // The explicit cast throws InvalidCastException if the resource holds anything
                // other than a boxed double.
                rowGrid.MinimumHeightRequest = (double)FindResource("ItemsSearchListViewMinRowHeight");
                // Fixed 54-unit icon column, which fits the 32-unit image plus its 6-unit left
                // margin. The Star column gives all remaining width to the text.
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(54d) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var iconGrid = new Grid();
                Grid.SetColumn(iconGrid, 0);
                var hierarchyImage = new Image
                {
                    Style = (Style)FindResource("CenteredImageStyle"),
                    Margin = new Thickness(6d, 0d, 0d, 0d),
                    WidthRequest = 32d,
                    HeightRequest = 32d,
                    Source = "ic_search_hierarchy.png"
                };
                iconGrid.Children.Add(hierarchyImage);
                rowGrid.Children.Add(iconGrid);

                var textGrid = new Grid
                {
                    Margin = new Thickness(0d, 0d, 16d, 0d),
                    Padding = new Thickness(0d, 4d, 0d, 0d),
                    RowSpacing = 0d
                };
                Grid.SetColumn(textGrid, 1);
                textGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                // The path row takes the height from the resource, and the Star title row takes
                // whatever height is left.
                textGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)FindResource("ItemsSearchProjectPathHeight") });

                var titleLabel = new Label();
                titleLabel.SetBinding(Label.TextProperty, "Title");
                Grid.SetRow(titleLabel, 0);
                titleLabel.Style = (Style)FindResource("MultiLineTruncatedLabelTemplatesStyle");
                titleLabel.FontSize = 16d;
                titleLabel.VerticalTextAlignment = TextAlignment.End;
                // These are only vertical nudges: iOS puts 3 units below the title and Android
                // puts 3 units above it. Any other platform gets no margin.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    titleLabel.Margin = new Thickness(0d, 0d, 0d, 3d);
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    titleLabel.Margin = new Thickness(0d, 3d, 0d, 0d);
                }
                else
                {
                    titleLabel.Margin = default(Thickness);
                }
                textGrid.Children.Add(titleLabel);

                var pathLayout = new StackLayout();
                Grid.SetRow(pathLayout, 1);
                pathLayout.Style = (Style)FindResource("BottomSearchTemplateStackLayoutStyle");

                var projectImage = new Image
                {
                    Style = (Style)FindResource("CenteredImageStyle"),
                    HeightRequest = 16d,
                    WidthRequest = 16d,
                    Source = "ic_gray_project.png"
                };
                // On iOS the 16-unit project icon is lifted 2 units so it lines up with the small
                // path label.
                projectImage.Margin = Device.RuntimePlatform == Device.iOS
                    ? new Thickness(0d, -2d, 0d, 0d)
                    : default(Thickness);
                pathLayout.Children.Add(projectImage);

                var pathLabel = new Label();
                pathLabel.SetBinding(Label.TextProperty, "Path");
                pathLabel.Style = (Style)FindResource("LabelSmallSearchStyle");
                pathLabel.VerticalOptions = LayoutOptions.Center;
                pathLayout.Children.Add(pathLabel);

                textGrid.Children.Add(pathLayout);
                rowGrid.Children.Add(textGrid);

                var separator = new BoxView
                {
                    Style = (Style)FindResource("ItemSeparatorBoxViewStyle")
                };
                // The separator has no row or column set, so it starts in column 0. Spanning 2
                // stretches it under both the icon and the text columns.
                Grid.SetColumnSpan(separator, 2);
                rowGrid.Children.Add(separator);

                // The Grid is wrapped in a ViewCell so the object can serve as a list item. The
                // method's return type is object.
                var cell = new ViewCell();
                cell.View = rowGrid;
                return cell;
            }

            /// <summary>
            /// The first match wins, so earlier dictionaries in parentValues override later ones
            /// and override the application resources. Entries that are not ResourceDictionary are
            /// skipped.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // The null-conditional guards against Application.Current being null, which lets
                // the lookup fall through to the exception instead of failing with a
                // NullReferenceException.
                var applicationResources = Application.Current?.Resources;
                if (applicationResources != null && applicationResources.TryGetValue(key, out var applicationValue))
                {
                    return applicationValue;
                }

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
