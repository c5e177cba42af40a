/*
 * Forwards one named event of a view to an ICommand, looked up by reflection. OnAttachedTo finds
 * the event on the view's runtime type, wraps the private OnEvent in a delegate of that event's
 * handler type, and subscribes it. OnDetachingFrom unsubscribes with that same stored delegate.
 * EventName is read only when the behavior attaches, so it has to be set before then.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using RentaNia.Extensions.Behavior;
using Xamarin.Forms;

namespace RentaNia.Behaviors
{
    /// <summary>
    /// Runs Command when the view raises the event named by EventName. A list's ItemTapped passes
    /// the tapped item, as the pages' commands take it; any other event passes nothing.
    /// </summary>
    public class EventToCommandBehavior : BehaviorBase<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null);

        private Delegate eventHandler;
        private EventInfo eventInfo;

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            // The lookup uses the view's runtime type, so events declared on subclasses are found;
            // if no event has that name, attaching fails here.
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"EventToCommandBehavior: no event '{EventName}' on {bindable.GetType().Name}");
            var handlerMethod = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // OnEvent takes object for both parameters, so one method can be bound, with this
            // instance as target, to the handler type of whatever event was found.
            eventHandler = handlerMethod.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(bindable, eventHandler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            if (eventHandler != null)
            {
                // Removal only matches the delegate that was added, so the stored instance is
                // reused; nulling it makes a second detach do nothing.
                eventInfo.RemoveEventHandler(bindable, eventHandler);
                eventHandler = null;
            }
            base.OnDetachingFrom(bindable);
        }

        private void OnEvent(object sender, object eventArgs)
        {
            // For any other args type this gives null, and both CanExecute and Execute receive
            // null.
            var parameter = (eventArgs as ItemTappedEventArgs)?.Item;
            if (Command != null && Command.CanExecute(parameter))
            {
                Command.Execute(parameter);
            }
        }
    }
}
