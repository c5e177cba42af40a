/*
 * Builds the list-cell template for an assigned project: a three-column, two-row grid holding a
 * project icon, the project name, a building line and a download icon, wrapped in an
 * AnimationViewCell. Text binds to each item's ProjectName and BuildingName. The download tap
 * calls commands on the binding context of the cell's parent, passing the item. Sizes, styles and
 * colors come from GetStaticResource, which checks this dictionary and then the application's
 * resources.
 */
using System.Collections.Generic;
using RentaNia.Behaviors;
using RentaNia.Controls;
using RentaNia.ExtendedControls;
using Xamarin.Forms;

namespace RentaNia.Themes
{
    public partial class DataTemplates : ResourceDictionary
    {
        /// <summary>
        /// The factory runs once for each cell created, so every cell gets its own views and
        /// behavior, and resources are looked up again each time.
        /// </summary>
        DataTemplate LoadAssignedProjectDataTemplate()
        {
            return new DataTemplate(() =>
            {
                var firstColumnDef = new ColumnDefinition();
                var secondColumnDef = new ColumnDefinition();
                var thirdColumnDef = new ColumnDefinition();
                var firstRowDef = new RowDefinition();
                var secondRowDef = new RowDefinition();

                // Bindings below use the cell as their Source, so it is created first; its View is
                // only assigned at the end.
                var inboxCell = new AnimationViewCell
                {
                    StyleId = "TemplateViewCell",
                    AutomationId = "itlstAssignedProject"
                };

                var rootGrid = new Grid
                {
                    Padding = new Thickness(0, 12, 0, 0),
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };

                // Column widths are 37 units for the icon, the remaining width for the text and 48
                // units for the download icon.
                firstColumnDef.Width = new GridLength(37, GridUnitType.Absolute);
                rootGrid.ColumnDefinitions.Add(firstColumnDef);

                secondColumnDef.Width = new GridLength(1, GridUnitType.Star);
                rootGrid.ColumnDefinitions.Add(secondColumnDef);

                thirdColumnDef.Width = new GridLength(48, GridUnitType.Absolute);
                rootGrid.ColumnDefinitions.Add(thirdColumnDef);

                firstRowDef.Height = new GridLength(1, GridUnitType.Auto);
                rootGrid.RowDefinitions.Add(firstRowDef);

                secondRowDef.Height = new GridLength(1, GridUnitType.Auto);
                rootGrid.RowDefinitions.Add(secondRowDef);

                var projectIcon = new Image
                {
                    Source = "ic_gray_project",
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = GetStaticResource<double>("ProjectIconSize"),
                    HeightRequest = GetStaticResource<double>("ProjectIconSize"),
                    HorizontalOptions = LayoutOptions.End
                };
                // Spanning both rows keeps the icon beside both the name and the building line.
                Grid.SetColumn(projectIcon, 0);
                Grid.SetRow(projectIcon, 0);
                Grid.SetRowSpan(projectIcon, 2);

                rootGrid.Children.Add(projectIcon);

                // Only an Android entry is added, so other platforms take the OnPlatform default
                // rather than 0.8.
                var lineHeight = new OnPlatform<double>();
                lineHeight.Platforms.Add(new On
                {
                    Platform = new List<string> { Device.Android },
                    Value = 0.8
                });

                var firstTextLabel = new Label
                {
                    Margin = new Thickness(10, 0, 0, 0),
                    Style = GetStaticResource<Style>("SwipedMenuTitleLabelStyle"),
                    TextColor = GetStaticResource<Color>("DirtyPurple"),
                    FontSize = 16,
                    LineHeight = lineHeight
                };
                Grid.SetColumn(firstTextLabel, 1);
                Grid.SetRow(firstTextLabel, 0);
                firstTextLabel.SetBinding(Label.TextProperty, new Binding("ProjectName"));
                rootGrid.Children.Add(firstTextLabel);

                var secondTextLabel = new ProjectInfoControl
                {
                    Margin = new Thickness(8, 0, 0, 10)
                };
                Grid.SetRow(secondTextLabel, 1);
                Grid.SetColumn(secondTextLabel, 1);
                // The icon is fixed to "ic_building" while the title follows the item's
                // BuildingName.
                secondTextLabel.SetValue(ProjectInfoControl.ImageSourceProperty, "ic_building");
                secondTextLabel.SetBinding(ProjectInfoControl.TitleProperty, new Binding("BuildingName"));

                rootGrid.Children.Add(secondTextLabel);

                var downloadIconRootGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Spanning both rows of column 2 makes the whole right strip the tap target, not
                // just the image.
                Grid.SetColumn(downloadIconRootGrid, 2);
                Grid.SetRow(downloadIconRootGrid, 0);
                Grid.SetRowSpan(downloadIconRootGrid, 2);

                var buttonIcon = new Image()
                {
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = GetStaticResource<double>("ProjectIconSize"),
                    HeightRequest = GetStaticResource<double>("ProjectIconSize"),
                    Source = "ic_download.png"
                };

                downloadIconRootGrid.Children.Add(buttonIcon);

                var tapBehavior = new AnimationTapBehavior();
                // With the cell as Source, Parent.BindingContext reaches the context of the
                // element holding the cell rather than the item.
                tapBehavior.SetBinding(AnimationTapBehavior.TapCommandProperty, new Binding
                {
                    Path = "Parent.BindingContext.StartDownloadAnimationCommand",
                    Source = inboxCell
                });

                tapBehavior.SetBinding(AnimationTapBehavior.FinishAnimationCommandProperty, new Binding
                {
                    Path = "Parent.BindingContext.DownloadProjectCommand",
                    Source = inboxCell
                });
                // "." binds the item itself, so the commands receive the project this row shows.
                tapBehavior.SetBinding(AnimationTapBehavior.TapCommandParameterProperty, new Binding("."));
                // This resolves to the rootGrid assigned to the cell at the end.
                tapBehavior.SetBinding(AnimationTapBehavior.AnimationViewProperty, new Binding
                {
                    Source = inboxCell,
                    Path = "View"
                });
                tapBehavior.SetBinding(AnimationTapBehavior.IsAnimationStartedProperty, new Binding("IsDownloading"));

                downloadIconRootGrid.Behaviors.Add(tapBehavior);

                rootGrid.Children.Add(downloadIconRootGrid);

                var separatorBox = new BoxView
                {
                    Style = GetStaticResource<Style>("ItemSeparatorBoxViewStyle")
                };
                // Row 1 across all three columns puts the separator in the building line's row;
                // where it sits inside that row comes from ItemSeparatorBoxViewStyle.
                Grid.SetRow(separatorBox, 1);
                Grid.SetColumnSpan(separatorBox, 3);

                rootGrid.Children.Add(separatorBox);

                inboxCell.View = rootGrid;

                return inboxCell;
            });
        }

        /// <summary>
        /// A key in this dictionary wins over one of the same name in
        /// Application.Current.Resources. The found value is cast to T, so a key holding another
        /// type throws InvalidCastException.
        /// </summary>
        T GetStaticResource<T>(string key)
        {
            // The indexer of this Forms version does not look into dictionaries merged by Source.
            if (TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value))
                return (T)value;
            // Reached only when neither dictionary has the key.
            throw new System.Collections.Generic.KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
        }
    }
}
