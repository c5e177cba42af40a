/*
 * Shows the license list from the licenses service on a page and opens a chosen license's URL in
 * the browser when the command runs.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using BusinessLogic.Interfaces;
using MvvmCross.Commands;

namespace ViewModels
{
    public class LicensesPageViewModel : CommonViewModel
    {
        private readonly ILicensesService licensesService;

        public LicensesPageViewModel(ILicensesService licensesService, 
                                     ICommonServiceAgregator commonServiceAgregator) : base(commonServiceAgregator)
        {
            this.licensesService = licensesService;
            ViewLicenseCommand = new MvxCommand<string>(ViewLicenseCommandExecute);
        }

        public IMvxCommand<string> ViewLicenseCommand {get;}

        /// <summary>
        /// Read from the service on each access rather than kept here.
        /// </summary>
        public SortedDictionary<string, string> LicensesDictionary => licensesService.LicensesDictionary;

        public override async Task Initialize()
        {
            await base.Initialize();

            Title = TextSource.GetText("LicensesText");
        }

        private void ViewLicenseCommandExecute(string url)
        {
            // The command parameter is passed to the browser unchanged.
            browser.Open(url);
        }
    }
}
