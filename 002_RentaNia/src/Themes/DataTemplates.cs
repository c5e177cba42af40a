/*
 * Builds a list cell in code: a root grid has a main column and a copy column, and holds an inner
 * grid with the type badge, unsynced icon, title, product name, installer and created date, plus a
 * copy button and a separator. Item properties reach the visuals through bindings and converters,
 * while the tap and copy commands come from the binding context of the cell's parent rather than
 * from the item. Styles, fonts and the date converter come from FindResource, and PlatformValue
 * picks the iOS or Android margins, paddings and corner radius.
 */
using RentaNia.Converters;
using RentaNia.ExtendedControls;
using Xamarin.Forms;

namespace RentaNia.Themes
{
    public partial class DataTemplates : ResourceDictionary
    {
        private sealed partial class ListItemDataTemplate
        {
            /// <summary>
            /// Builds the list cell of an item with its type badge, texts, sync marker and copy button.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The cell is created first so the command bindings below can use it as their
                // source; its StyleId is only a name and carries no style.
                var templateViewCell = new ViewCell { StyleId = "TemplateViewCell" };

                // New converter instances are made on every call, so each generated cell gets its
                // own set.
                var hexToColorConverter = new HexToColorConverter();
                var itemTypeToVisibilityConverter = new ItemTypeToVisibilityConverter();
                var itemTypeToColumnWidthConverter = new ItemTypeToColumnWidthConverter();
                var itemTypeToLetterConverter = new ItemTypeToLetterConverter();

                var rootGrid = new Grid
                {
                    ColumnSpacing = 0,
                    BackgroundColor = Color.White
                };
                // The converters are also registered under keys in the grid's resources, so
                // XAML-style lookups inside this cell can find them; the bindings below use the
                // instances directly.
                rootGrid.Resources.Add("HexToColorConverter", hexToColorConverter);
                rootGrid.Resources.Add("ItemTypeToVisibilityConverter", itemTypeToVisibilityConverter);
                rootGrid.Resources.Add("ItemTypeToColumnWidthConverter", itemTypeToColumnWidthConverter);
                rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var copyColumn = new ColumnDefinition();
                // The copy column's width follows the item's Type through the converter, so item
                // types without a copy action can collapse this column.
                copyColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding("Type", converter: itemTypeToColumnWidthConverter));
                rootGrid.ColumnDefinitions.Add(copyColumn);

                var itemGrid = new Grid
                {
                    RowSpacing = 0,
                    Padding = new Thickness(0, 0, 0, 5),
                    ColumnSpacing = 0
                };
                Grid.SetColumn(itemGrid, 0);
                itemGrid.Resources.Add("ItemTypeToLetterConverter", itemTypeToLetterConverter);
                // The first column is a fixed 64 units wide for the badge; the two columns without
                // a width default to star and share the rest equally.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition());
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition());
                // Rows split the height 0.6 to 0.4, so a 50-unit-high grid gives a 30-unit first
                // row and a 20-unit second row.
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.6, GridUnitType.Star) });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.4, GridUnitType.Star) });

                var itemTapGesture = new TapGestureRecognizer();
                // Binding "." passes the whole item as the command parameter, not one of its
                // properties.
                itemTapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                // The cell's own BindingContext is the item, so the command is read from the
                // binding context of the cell's Parent instead.
                itemTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Parent.BindingContext.CurrentItemSelectedCommand", source: templateViewCell));
                itemGrid.GestureRecognizers.Add(itemTapGesture);

                var itemTypeLabel = new RoundedCornersLabel
                {
                    AutomationId = "lblItemType",
                    Style = (Style)FindResource("RoundedCornerLabelsStyle"),
                    Margin = PlatformValue(new Thickness(0, 5, 0, 0), new Thickness(0))
                };
                Grid.SetColumn(itemTypeLabel, 0);
                // Spanning both rows lets the badge stay centred against the whole two-line text
                // block.
                Grid.SetRowSpan(itemTypeLabel, 2);
                itemTypeLabel.SetBinding(Label.TextProperty, new Binding("Type", converter: itemTypeToLetterConverter));
                itemTypeLabel.SetBinding(RoundedCornersLabel.RoundedBackgroundColorProperty, new Binding("Color", converter: hexToColorConverter));
                // Only the badge radius varies by platform: 16 on iOS, 100 on Android, and 0
                // elsewhere through PlatformValue's default.
                itemTypeLabel.SetValue(RoundedCornersLabel.CornerRadiusProperty, PlatformValue(16d, 100d));
                itemGrid.Children.Add(itemTypeLabel);

                // Because the icon is centred after margins are taken off, the 24 right and 28
                // bottom margins move its centre 12 units left and 14 units up from the middle of
                // the 64-wide badge column.
                var unsyncedImage = new Image
                {
                    AutomationId = "imgUnsyncedItem",
                    Source = "ic_unsynced.png",
                    Margin = new Thickness(0, 0, 24, 28),
                    WidthRequest = 16,
                    HeightRequest = 16,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(unsyncedImage, 0);
                Grid.SetRowSpan(unsyncedImage, 2);
                // The icon appears only while the item's IsUpdated is true.
                unsyncedImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUpdated"));
                itemGrid.Children.Add(unsyncedImage);

                var titleLabel = new Label
                {
                    AutomationId = "lblItemTitle",
                    FontSize = 16,
                    Margin = new Thickness(0, 7, 0, 0),
                    Style = (Style)FindResource("ItemTemplateFirstRowLabelStyle")
                };
                Grid.SetColumn(titleLabel, 1);
                Grid.SetRow(titleLabel, 0);
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
                itemGrid.Children.Add(titleLabel);

                // The product name sits right-aligned in the third column of the first row, with
                // the created date under it in the second row.
                var productNameLabel = new Label
                {
                    AutomationId = "lblItemProductName",
                    HorizontalOptions = LayoutOptions.End,
                    Margin = new Thickness(0, 7, 4, 0),
                    Style = (Style)FindResource("ItemTemplateFirstRowLabelStyle"),
                    FontFamily = (string)FindResource("NormalFont")
                };
                Grid.SetColumn(productNameLabel, 2);
                Grid.SetRow(productNameLabel, 0);
                productNameLabel.SetBinding(Label.TextProperty, new Binding("ProductName"));
                itemGrid.Children.Add(productNameLabel);

                var installerLabel = new Label
                {
                    AutomationId = "lblItemInstaller",
                    Style = (Style)FindResource("ItemTemplateSecondRowLabelStyle"),
                    Margin = PlatformValue(new Thickness(0), new Thickness(0, -3, 0, 0))
                };
                Grid.SetColumn(installerLabel, 1);
                Grid.SetRow(installerLabel, 1);
                installerLabel.SetBinding(Label.TextProperty, new Binding("Installer"));
                itemGrid.Children.Add(installerLabel);

                var createdDateLabel = new Label
                {
                    AutomationId = "lblCreatedDate",
                    Style = (Style)FindResource("ItemTemplateSecondRowLabelStyle"),
                    HorizontalOptions = LayoutOptions.End,
                    Margin = PlatformValue(new Thickness(0), new Thickness(0, -3, 0, 0))
                };
                Grid.SetColumn(createdDateLabel, 2);
                Grid.SetRow(createdDateLabel, 1);
                // The converter is fetched through FindResource; if it is not found the cast gives
                // null and the date is shown without conversion.
                createdDateLabel.SetBinding(Label.TextProperty, new Binding("CreatedDate", converter: (IValueConverter)FindResource("DateTimeToStringFormatConverter")));
                itemGrid.Children.Add(createdDateLabel);

                rootGrid.Children.Add(itemGrid);

                var copyButton = new Button
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = Color.Transparent,
                    ImageSource = "ic_copy_gray",
                    Padding = PlatformValue(new Thickness(10, 0, 15, 0), default(Thickness))
                };
                Grid.SetColumn(copyButton, 1);
                // Visibility and the column width both come from Type, so the button and its
                // column appear and disappear together.
                copyButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Type", converter: itemTypeToVisibilityConverter));
                // As with the tap gesture, the command comes from the parent's binding context,
                // and the item itself is the parameter.
                copyButton.SetBinding(Button.CommandProperty, new Binding("Parent.BindingContext.ShowCopyPopupCommand", source: templateViewCell));
                copyButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                rootGrid.Children.Add(copyButton);

                var separator = new BoxView
                {
                    Style = (Style)FindResource("ItemSeparatorBoxViewStyle")
                };
                // The separator has no row or column set, so it sits in row 0 and spans both
                // columns; its style decides where it is drawn.
                Grid.SetColumnSpan(separator, 2);
                rootGrid.Children.Add(separator);

                templateViewCell.View = rootGrid;
                return templateViewCell;
            }

            /// <summary>
            /// Looks up a static resource in the enclosing dictionaries and then in the application resources.
            /// </summary>
            private object FindResource(string key)
            {
                // The dictionaries and elements are searched in the order of parentValues, and the
                // first one holding the key wins.
                foreach (var parent in parentValues)
                {
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out object dictionaryValue))
                        return dictionaryValue;
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out object elementValue))
                        return elementValue;
                }

                // Application.Current can be null, for example before the application is created,
                // in which case only parentValues is searched.
                var applicationResources = Application.Current?.Resources;
                if (applicationResources != null && applicationResources.TryGetValue(key, out object applicationValue))
                    return applicationValue;
                // Callers cast the result without a null check, so a missing key leaves that
                // Style, font or converter null instead of failing.
                return null;
            }

            /// <summary>
            /// Returns the value for the running platform, or the default on any other platform.
            /// </summary>
            private static T PlatformValue<T>(T iOSValue, T androidValue)
            {
                // Device.RuntimePlatform is compared with the Device.iOS and Device.Android
                // constants; any other platform falls through.
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        return iOSValue;
                    case Device.Android:
                        return androidValue;
                    default:
                        // For Thickness this is zero on all sides, and for double it is 0.
                        return default(T);
                }
            }
        }
    }
}
