/*
 * Carries touch events from a platform effect to shared code. The platform side calls
 * OnTouchAction with a TouchActionEventArgs, which raises TouchAction for subscribers.
 */
using System;
using Xamarin.Forms;

namespace RentaNia.Effects
{
    public class TouchEffect : RoutingEffect
    {
        public event TouchActionEventHandler TouchAction;

        public TouchEffect() : base("DocuManager.TouchEffect")
        {
        }

        /// <summary>
        /// Capture is a plain flag for the platform effect to read; nothing in this class acts on
        /// it.
        /// </summary>
        public bool Capture { set; get; }

        public void OnTouchAction(Element element, TouchActionEventArgs args)
        {
            // With no subscriber, this does nothing.
            TouchAction?.Invoke(element, args);
        }
    }

    public class TouchActionEventArgs : EventArgs
    {
        public TouchActionEventArgs(long id, TouchActionType type, Point location, bool isInContact)
        {
            Id = id;
            Type = type;
            Location = location;
            IsInContact = isInContact;
        }
        /// <summary>
        /// The setters are private, so only the constructor sets these values.
        /// </summary>
        public long Id { private set; get; }
        public TouchActionType Type { private set; get; }
        public Point Location { private set; get; }
        public bool IsInContact { private set; get; }
    }
}
