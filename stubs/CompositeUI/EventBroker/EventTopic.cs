// Stand-in for the Composite UI Application Block: named event topics shared by a work item tree,
// fired to the [EventSubscription] methods of the objects the work items built.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// Only Global exists (the default value): every subscriber in the tree is called.
    /// </summary>
    public enum PublicationScope
    {
        Global
    }

    public class EventTopicCollection
    {
        private readonly Dictionary<string, EventTopic> _topics = new Dictionary<string, EventTopic>();

        /// <summary>
        /// The topic with this name, created on first use.
        /// </summary>
        public EventTopic this[string topicName]
        {
            get
            {
                lock (_topics)
                {
                    EventTopic topic;
                    if (!_topics.TryGetValue(topicName, out topic))
                    {
                        topic = new EventTopic(topicName);
                        _topics.Add(topicName, topic);
                    }
                    return topic;
                }
            }
        }
    }

    public class EventTopic
    {
        private readonly List<KeyValuePair<object, MethodInfo>> _subscriptions = new List<KeyValuePair<object, MethodInfo>>();

        internal EventTopic(string name)
        {
            Name = name;
        }

        public string Name { get; }

        internal void AddSubscription(object subscriber, MethodInfo handler)
        {
            lock (_subscriptions)
                _subscriptions.Add(new KeyValuePair<object, MethodInfo>(subscriber, handler));
        }

        /// <summary>
        /// Calls every subscriber, in subscription order, on this thread. Exceptions thrown by
        /// subscribers (or arguments a subscriber does not accept) do not stop the others; they are
        /// thrown together afterwards as an <see cref="EventTopicException"/>.
        /// <paramref name="workItem"/> (the publishing work item, may be null) does not matter for
        /// the Global scope.
        /// </summary>
        public void Fire(object sender, EventArgs e, WorkItem workItem, PublicationScope scope)
        {
            KeyValuePair<object, MethodInfo>[] subscriptions;
            lock (_subscriptions)
                subscriptions = _subscriptions.ToArray();

            List<Exception> exceptions = new List<Exception>();
            foreach (KeyValuePair<object, MethodInfo> subscription in subscriptions)
            {
                try
                {
                    subscription.Value.Invoke(subscription.Key, new object[] { sender, e });
                }
                catch (TargetInvocationException ex)
                {
                    exceptions.Add(ex.InnerException);
                }
                catch (ArgumentException ex)
                {
                    exceptions.Add(ex);
                }
                catch (TargetParameterCountException ex)
                {
                    exceptions.Add(ex);
                }
            }
            if (exceptions.Count > 0)
                throw new EventTopicException(Name, exceptions);
        }
    }
}
