/*
 * A Xamarin.Forms view with a bindable IsFullScreen flag that sets the star height of its
 * MarginTop grid row. Full screen gives the row a larger share of the grid than normal mode.
 * Changing the property runs the static callback, which writes the new row height.
 */
using MvvmCross.Logging;
using MvvmCross;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorDisplayControl : ContentView
    {
        /// <summary>
        /// Defaults to true and binds one-way; its changed callback is the only code that resizes
        /// MarginTop.
        /// </summary>
        public static BindableProperty IsFullScreenProperty = BindableProperty.Create("IsFullScreen", typeof(bool), typeof(ErrorDisplayControl), true, BindingMode.OneWay, null, IsFullScreenPropertyChanged, null, null);

        /// <summary>
        /// Star weight, so its actual share depends on the other rows' weights.
        /// </summary>
        private const double FullScreenTopMargin = 0.4;

        private const double TopMargin = 0.1;

        public ErrorDisplayControl()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (System.Exception ex)
            {
                // Logs only when a logger is registered; otherwise the exception is ignored and
                // construction still completes.
                if (Mvx.IoCProvider.CanResolve<MvvmCross.Logging.IMvxLog>()) Mvx.IoCProvider.Resolve<MvvmCross.Logging.IMvxLog>().ErrorException("ErrorDisplayControl Failed to initialize component", ex);
            }
        }

        public bool IsFullScreen
        {
            get { return (bool)GetValue(ErrorDisplayControl.IsFullScreenProperty); }
            set { SetValue(ErrorDisplayControl.IsFullScreenProperty, value); }
        }

        private static void IsFullScreenPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is ErrorDisplayControl view)
            {
                bool isFullScreen = (bool)newvalue;
                // For example, true gives 0.4* and false gives 0.1*.
                view.MarginTop.Height = new GridLength(isFullScreen ? ErrorDisplayControl.FullScreenTopMargin : ErrorDisplayControl.TopMargin, GridUnitType.Star);
            }
        }
    }
}
