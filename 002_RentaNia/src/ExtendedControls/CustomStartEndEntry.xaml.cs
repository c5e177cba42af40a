using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    /// <summary>
    /// How an entry displays an error; None means no display.
    /// </summary>
    public enum ErrorDisplay
    {
        Underline,
        None
    };
      
    public enum State
    {
        Default,
        Selected
    }
}
