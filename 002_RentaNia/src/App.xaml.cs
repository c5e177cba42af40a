/*
 * Xamarin.Forms application root that relays lifecycle changes: resume raises the static
 * ResumeEvent and then starts a project sync, while sleep only raises SleepEvent.
 */
using MvvmCross;
using Xamarin.Forms;
using RentaNia.Views;
using System;
using CrossCutting.Services;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using Elteza.Metrics.Common;

namespace RentaNia
{
    public partial class App : Application
    {

        public static event EventHandler ResumeEvent;
        public static event EventHandler SleepEvent;

        protected override void OnResume()
        {
            base.OnResume();

            ResumeEvent?.Invoke(this, null);

            StartSync();
        }

        protected override void OnSleep()
        {
            base.OnSleep();

            SleepEvent?.Invoke(this, null);
        }

        public App()
        {
            InitializeComponent();
        }

        private void StartSync()
        {
            // The service is resolved from the IoC container on every resume rather than held in a
            // field.
            var projectService = Mvx.IoCProvider.Resolve<IProjectsService>();
            projectService.StartSync();
        }
    }
}
