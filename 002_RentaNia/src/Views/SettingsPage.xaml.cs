/*
 * Settings page that inserts a separator at index 1 of ConfigurationSection on tablets and keeps a
 * switch cell in that section only while the cell is visible, adding or removing it on the main
 * thread whenever its IsVisible changes.
 */
using System;
using System.ComponentModel;
using RentaNia.Controls;
using ViewModels;
using Refractored.XamForms.PullToRefresh;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : CommonContentPage<SettingsPageViewModel>
    {
        public SettingsPage()
        {
            InitializeComponent();

            if (Xamarin.Essentials.DeviceInfo.Idiom == Xamarin.Essentials.DeviceIdiom.Tablet)
            {
                ConfigurationSection.Insert(1, new SeparatorViewCell());
            }
        }

        private void TakePhoto_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every other property change is ignored; the name match is case-insensitive.
            if (string.Equals(nameof(MultiLineSwitchCell.IsVisible), e.PropertyName, StringComparison.OrdinalIgnoreCase))
            {
                if (sender is MultiLineSwitchCell cell)
                {
                    // Membership is read at event time, so the queued action never adds the cell
                    // twice or removes one that is absent.
                    var isShowed = ConfigurationSection.Contains(cell);

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (cell.IsVisible && !isShowed)
                        {
                            ConfigurationSection.Add(cell);
                        }
                        else if (!cell.IsVisible && isShowed)
                        {
                            ConfigurationSection.Remove(cell);
                        }
                    });
                }
            }
        }
    }
}
