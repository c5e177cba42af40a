// Stands in for MvvmCross's messenger plug-in: the interface, the subscription token and the reference kind.
using System;
using System.Threading;

namespace MvvmCross.Plugin.Messenger
{
    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>
    /// Declares only subscribe, unsubscribe and publish; MvvmCross's IMvxMessenger also has members
    /// to count, test for and purge subscriptions.
    /// </summary>
    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionId) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    // Disposing the token ends its subscription.
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private Action unsubscribe;

        internal MvxSubscriptionToken(Guid id, Action unsubscribe)
        {
            Id = id;
            this.unsubscribe = unsubscribe;
        }

        public Guid Id { get; }

        public void Dispose() => Interlocked.Exchange(ref unsubscribe, null)?.Invoke();
    }
}
