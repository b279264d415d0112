// Stand-in for Prism.Events (Prism is not served by any registry here): a working event
// aggregator with the members the program calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Prism.Events
{
    /// <summary>Where a subscriber's action runs.</summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    /// <summary>Identifies one subscription of an event.</summary>
    public sealed class SubscriptionToken : IEquatable<SubscriptionToken>
    {
        /// <summary>
        /// This token only compares by a GUID. Prism's SubscriptionToken is also IDisposable and
        /// unsubscribes its event when disposed, which this stub token cannot do.
        /// </summary>
        private readonly Guid _Token = Guid.NewGuid();

        public bool Equals(SubscriptionToken other) => other != null && _Token == other._Token;

        public override bool Equals(object obj) => Equals(obj as SubscriptionToken);

        public override int GetHashCode() => _Token.GetHashCode();
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>Holds one event instance per event type.</summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _Events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext _SynchronizationContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_Events)
            {
                if (!_Events.TryGetValue(typeof(TEventType), out EventBase existing))
                {
                    existing = new TEventType { SynchronizationContext = _SynchronizationContext };
                    _Events[typeof(TEventType)] = existing;
                }

                return (TEventType)existing;
            }
        }
    }

    /// <summary>Keeps the subscriptions of one event and runs them on publish.</summary>
    public abstract class EventBase
    {
        private readonly List<Subscription> _Subscriptions = new List<Subscription>();

        public SynchronizationContext SynchronizationContext { get; set; }

        protected SubscriptionToken InternalSubscribe(Delegate action, ThreadOption threadOption,
            bool keepSubscriberReferenceAlive, Delegate filter)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            var subscription = new Subscription(action, threadOption, keepSubscriberReferenceAlive, filter);
            lock (_Subscriptions)
                _Subscriptions.Add(subscription);
            return subscription.Token;
        }

        protected void InternalPublish(params object[] arguments)
        {
            List<Subscription> current;
            lock (_Subscriptions)
            {
                _Subscriptions.RemoveAll(s => !s.IsAlive);
                current = _Subscriptions.ToList();
            }

            foreach (Subscription subscription in current)
            {
                Delegate action = subscription.GetAction();
                if (action == null)
                    continue;
                Delegate filter = subscription.GetFilter();
                if (filter != null && !(bool)filter.DynamicInvoke(arguments))
                    continue;

                switch (subscription.ThreadOption)
                {
                    // This stub runs a UIThread subscriber at once on the publishing thread when
                    // no context was captured or the publisher is already on that context. Prism
                    // instead throws when a UIThread subscription is made without a
                    // synchronization context, and it always posts the action to that context.
                    case ThreadOption.UIThread when SynchronizationContext != null
                                                    && SynchronizationContext.Current != SynchronizationContext:
                        SynchronizationContext.Post(_ => action.DynamicInvoke(arguments), null);
                        break;
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(_ => action.DynamicInvoke(arguments));
                        break;
                    default:
                        Invoke(action, arguments);
                        break;
                }
            }
        }

        private static void Invoke(Delegate action, object[] arguments)
        {
            try
            {
                action.DynamicInvoke(arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (_Subscriptions)
                _Subscriptions.RemoveAll(s => s.Token.Equals(token));
        }

        protected void InternalUnsubscribe(Delegate action)
        {
            lock (_Subscriptions)
                _Subscriptions.RemoveAll(s => s.Matches(action));
        }

        public virtual bool Contains(SubscriptionToken token)
        {
            // A subscription whose subscriber has been collected counts as absent here. Prism's
            // Contains(token) looks only for the token.
            lock (_Subscriptions)
                return _Subscriptions.Any(s => s.Token.Equals(token) && s.IsAlive);
        }

        protected bool InternalContains(Delegate action)
        {
            lock (_Subscriptions)
                return _Subscriptions.Any(s => s.IsAlive && s.Matches(action));
        }

        /// <summary>
        /// A subscriber's delegate, held strongly when the caller asks to keep it alive and
        /// otherwise through a weak reference to its target, so that the subscriber can be
        /// collected.
        /// </summary>
        private sealed class Subscription
        {
            private readonly Delegate _StrongAction;
            private readonly WeakReference _Target;
            private readonly MethodInfo _Method;
            private readonly Type _DelegateType;
            private readonly Delegate _Filter;

            public Subscription(Delegate action, ThreadOption threadOption, bool keepAlive, Delegate filter)
            {
                ThreadOption = threadOption;
                // This stub keeps the filter strongly even when the action is held weakly. Prism
                // wraps the filter in the same weak or strong reference as its action.
                _Filter = filter;
                if (keepAlive || action.Target == null)
                {
                    _StrongAction = action;
                }
                else
                {
                    _Target = new WeakReference(action.Target);
                    _Method = action.Method;
                    _DelegateType = action.GetType();
                }
            }

            public SubscriptionToken Token { get; } = new SubscriptionToken();

            public ThreadOption ThreadOption { get; }

            public bool IsAlive => _StrongAction != null || _Target.IsAlive;

            public Delegate GetAction()
            {
                if (_StrongAction != null)
                    return _StrongAction;
                object target = _Target.Target;
                return target == null ? null : Delegate.CreateDelegate(_DelegateType, target, _Method);
            }

            public Delegate GetFilter() => _Filter;

            public bool Matches(Delegate action)
            {
                if (_StrongAction != null)
                    return _StrongAction.Equals(action);
                return _Method == action.Method && ReferenceEquals(_Target.Target, action.Target);
            }
        }
    }

    /// <summary>An event with no payload.</summary>
    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action) => Subscribe(action, ThreadOption.PublisherThread);

        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption) =>
            Subscribe(action, threadOption, false);

        public SubscriptionToken Subscribe(Action action, bool keepSubscriberReferenceAlive) =>
            Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);

        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption, bool keepSubscriberReferenceAlive) =>
            InternalSubscribe(action, threadOption, keepSubscriberReferenceAlive, null);

        public virtual void Publish() => InternalPublish();

        public virtual void Unsubscribe(Action subscriber) => InternalUnsubscribe(subscriber);

        public virtual bool Contains(Action subscriber) => InternalContains(subscriber);
    }

    /// <summary>An event whose subscribers receive a payload of type <typeparamref name="TPayload"/>.</summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) =>
            Subscribe(action, ThreadOption.PublisherThread);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) =>
            Subscribe(action, threadOption, false);

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive) =>
            Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive) =>
            Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption,
            bool keepSubscriberReferenceAlive, Predicate<TPayload> filter) =>
            InternalSubscribe(action, threadOption, keepSubscriberReferenceAlive, filter);

        public virtual void Publish(TPayload payload) => InternalPublish(payload);

        public virtual void Unsubscribe(Action<TPayload> subscriber) => InternalUnsubscribe(subscriber);

        public virtual bool Contains(Action<TPayload> subscriber) => InternalContains(subscriber);
    }
}
