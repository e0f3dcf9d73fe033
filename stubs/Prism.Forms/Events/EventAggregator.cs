// Stand-in for Prism's event aggregator: one instance of each event type, PubSubEvent<T> keeps its subscribers and calls them on Publish.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
    }

    /// <summary>
    /// Has no Subscribe or Publish here, unlike Prism's payload-less PubSubEvent.
    /// </summary>
    public class PubSubEvent : EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        // Subscribers are held weakly, as Prism does by default: a collected subscriber is dropped.
        private readonly List<(WeakReference Target, MethodInfo Method, Action<TPayload> Static)> subscriptions =
            new List<(WeakReference, MethodInfo, Action<TPayload>)>();

        /// <summary>
        /// Returns nothing and takes no thread option, filter or keep-alive flag; Prism returns a
        /// SubscriptionToken for unsubscribing, and this stub has no Unsubscribe.
        /// </summary>
        public void Subscribe(Action<TPayload> action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            lock (subscriptions)
                subscriptions.Add(action.Target == null
                    ? (null, null, action)
                    : (new WeakReference(action.Target), action.Method, null));
        }

        /// <summary>Calls every live subscriber on the publishing thread.</summary>
        public void Publish(TPayload payload)
        {
            var live = new List<Action<TPayload>>();
            lock (subscriptions)
            {
                subscriptions.RemoveAll(s =>
                {
                    if (s.Static != null)
                    {
                        live.Add(s.Static);
                        return false;
                    }
                    var target = s.Target.Target;
                    if (target == null)
                        return true;
                    live.Add((Action<TPayload>)s.Method.CreateDelegate(typeof(Action<TPayload>), target));
                    return false;
                });
            }
            foreach (var action in live)
                action(payload);
        }
    }
}
