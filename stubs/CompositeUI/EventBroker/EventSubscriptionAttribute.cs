// Stand-in for the Composite UI Application Block: marks a method of a built object as a
// subscriber of an event topic.
using System;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// The subscriber is called on the firing thread.
    /// </summary>
    public enum ThreadOption
    {
        UserInterface
    }

    /// <summary>
    /// The method, with the signature (object sender, TEventArgs e), is called whenever the topic
    /// is fired.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic, ThreadOption thread)
        {
            Topic = topic;
            Thread = thread;
        }

        public string Topic { get; }

        public ThreadOption Thread { get; }
    }
}
