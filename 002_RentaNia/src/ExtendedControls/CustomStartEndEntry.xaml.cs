using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    /// <summary>
    /// How an entry displays an error; None means no display. Static keeps the error area always
    /// shown, NoSpace takes it away.
    /// </summary>
    public enum ErrorDisplay
    {
        Underline,
        None,
        Static,
        NoSpace
    };
      
    public enum State
    {
        Default,
        Selected
    }
}
