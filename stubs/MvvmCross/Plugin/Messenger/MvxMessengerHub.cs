// Stands in for MvvmCross's messenger plug-in: MvxMessengerHub, which delivers each published message to its type's subscribers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.Plugin.Messenger
{
    // Subscriptions are held strongly whatever MvxReference says, until unsubscribed or their token is disposed.
    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly object gate = new object();
        private readonly Dictionary<Type, Dictionary<Guid, Action<MvxMessage>>> subscriptions = new Dictionary<Type, Dictionary<Guid, Action<MvxMessage>>>();

        /// <summary>
        /// The tag argument is dropped as well, while MvvmCross keeps it so subscriptions can be
        /// queried by tag.
        /// </summary>
        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add<TMessage>(deliveryAction, message => deliveryAction((TMessage)message));

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add<TMessage>(deliveryAction, message => MvxMainThread.Run(() => deliveryAction((TMessage)message), true));

        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add<TMessage>(deliveryAction, message => Task.Run(() => deliveryAction((TMessage)message)));

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionId) where TMessage : MvxMessage
        {
            if (subscriptionId != null)
                Remove(typeof(TMessage), subscriptionId.Id);
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            if (message == null) throw new ArgumentNullException(nameof(message));
            List<Action<MvxMessage>> deliveries;
            lock (gate)
            {
                if (!subscriptions.TryGetValue(message.GetType(), out var forType))
                    return;
                deliveries = forType.Values.ToList();
            }
            foreach (var deliver in deliveries)
                deliver(message);
        }

        /// <summary>
        /// Subscribing and unsubscribing publish nothing here, where MvvmCross's hub sends an
        /// MvxSubscriberChangeMessage with the new subscriber count.
        /// </summary>
        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, Action<MvxMessage> deliver)
        {
            if (deliveryAction == null) throw new ArgumentNullException(nameof(deliveryAction));
            var id = Guid.NewGuid();
            lock (gate)
            {
                if (!subscriptions.TryGetValue(typeof(TMessage), out var forType))
                    subscriptions[typeof(TMessage)] = forType = new Dictionary<Guid, Action<MvxMessage>>();
                forType[id] = deliver;
            }
            return new MvxSubscriptionToken(id, () => Remove(typeof(TMessage), id));
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (gate)
            {
                if (subscriptions.TryGetValue(messageType, out var forType))
                    forType.Remove(id);
            }
        }
    }
}
