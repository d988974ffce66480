// Stand-in for the Composite UI Application Block: the exceptions that subscribers of one firing
// of a topic threw.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    public class EventTopicException : Exception
    {
        public EventTopicException(string topicName, IList<Exception> exceptions)
            : base($"{exceptions.Count} subscriber(s) of the event topic '{topicName}' threw an exception; the first: {exceptions[0].Message}",
                exceptions[0])
        {
            Exceptions = new ReadOnlyCollection<Exception>(exceptions);
        }

        public ReadOnlyCollection<Exception> Exceptions { get; }
    }
}
