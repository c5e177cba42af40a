// Stands in for MvvmCross.Forms.Presenters' presenter interfaces: the Forms page presenter and the platform presenter that wraps it.
using System.Collections.Generic;
using MvvmCross.Presenters;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters
{
    public interface IMvxFormsPagePresenter : IMvxViewPresenter
    {
        Application FormsApplication { get; set; }

        IMvxFormsViewPresenter PlatformPresenter { get; set; }

        // From the main page down to the page on top (the last one is the page the user sees).
        IEnumerable<Page> CurrentPageTree { get; }
    }

    public interface IMvxFormsViewPresenter : IMvxViewPresenter
    {
        Application FormsApplication { get; set; }

        IMvxFormsPagePresenter FormsPagePresenter { get; set; }
    }
}
