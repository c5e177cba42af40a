/*
 * Builds the projects page from its compiled XAML, setting isNoHistory first and logging, rather
 * than rethrowing, any failure during component initialization.
 */
using MvvmCross.Logging;
using System;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectsPage
    {
        public ProjectsPage()
        {
            try
            {              
                isNoHistory = true;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Logs only when an IMvxLog is registered; otherwise the exception is dropped
                // silently and construction still completes.
                if (MvvmCross.Mvx.IoCProvider.CanResolve<MvvmCross.Logging.IMvxLog>())
                    MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Logging.IMvxLog>().ErrorException("ProjectsPage Failed to initialize component", ex);
            }      
        }
    }
}
