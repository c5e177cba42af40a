// Stands in for Refractored.XamForms.PullToRefresh's PullToRefreshLayout: a ContentView that runs RefreshCommand when pulled.
using System.Windows.Input;
using Xamarin.Forms;

namespace Refractored.XamForms.PullToRefresh
{
    public class PullToRefreshLayout : ContentView
    {
        public static readonly BindableProperty IsPullToRefreshEnabledProperty =
            BindableProperty.Create(nameof(IsPullToRefreshEnabled), typeof(bool), typeof(PullToRefreshLayout), true);

        public static readonly BindableProperty IsRefreshingProperty =
            BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(PullToRefreshLayout), false, BindingMode.TwoWay);

        public static readonly BindableProperty RefreshCommandProperty =
            BindableProperty.Create(nameof(RefreshCommand), typeof(ICommand), typeof(PullToRefreshLayout));

        public static readonly BindableProperty RefreshCommandParameterProperty =
            BindableProperty.Create(nameof(RefreshCommandParameter), typeof(object), typeof(PullToRefreshLayout));

        public static readonly BindableProperty RefreshColorProperty =
            BindableProperty.Create(nameof(RefreshColor), typeof(Color), typeof(PullToRefreshLayout), Color.Default);

        public static readonly BindableProperty RefreshBackgroundColorProperty =
            BindableProperty.Create(nameof(RefreshBackgroundColor), typeof(Color), typeof(PullToRefreshLayout), Color.Default);

        public bool IsPullToRefreshEnabled
        {
            get => (bool)GetValue(IsPullToRefreshEnabledProperty);
            set => SetValue(IsPullToRefreshEnabledProperty, value);
        }

        public bool IsRefreshing
        {
            get => (bool)GetValue(IsRefreshingProperty);
            set => SetValue(IsRefreshingProperty, value);
        }

        public ICommand RefreshCommand
        {
            get => (ICommand)GetValue(RefreshCommandProperty);
            set => SetValue(RefreshCommandProperty, value);
        }

        public object RefreshCommandParameter
        {
            get => GetValue(RefreshCommandParameterProperty);
            set => SetValue(RefreshCommandParameterProperty, value);
        }

        public Color RefreshColor
        {
            get => (Color)GetValue(RefreshColorProperty);
            set => SetValue(RefreshColorProperty, value);
        }

        public Color RefreshBackgroundColor
        {
            get => (Color)GetValue(RefreshBackgroundColorProperty);
            set => SetValue(RefreshBackgroundColorProperty, value);
        }

        // What the user's pull does on a phone: shows the spinner (IsRefreshing) and runs RefreshCommand.
        // Returns false when pulling is off, a refresh is running or the command can't run.
        public bool SendPull()
        {
            var command = RefreshCommand;
            if (!IsEnabled || !IsPullToRefreshEnabled || IsRefreshing || command == null || !command.CanExecute(RefreshCommandParameter))
                return false;
            // IsRefreshing stays true after the command runs, and a view model bound to it
            // (TwoWay) sees true; as with the plug-in, code must set it back to false, or every
            // later SendPull returns false.
            IsRefreshing = true;
            command.Execute(RefreshCommandParameter);
            return true;
        }
    }
}
