/*
 * Declares six touch action stages and a handler delegate that takes TouchActionEventArgs.
 */
namespace RentaNia.Effects
{
    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled
    }

    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);
}
