// Stands in for Acr.UserDialogs' Android Init: the dialogs need no activity here (they go to the log).
namespace Acr.UserDialogs
{
    public partial class UserDialogs
    {
        public static void Init(Android.App.Activity activity)
        {
        }
    }
}
