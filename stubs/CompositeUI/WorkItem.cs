// Stand-in for the Composite UI Application Block: the WorkItem, a node of the application's
// tree that holds services, child work items, commands and the shared event topics.
using System;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    public class WorkItem
    {
        private WorkItem _parent;
        private readonly EventTopicCollection _eventTopics = new EventTopicCollection();

        public WorkItem()
        {
            Services = new ServiceCollection(this);
            WorkItems = new ManagedObjectCollection<WorkItem>(this);
            Commands = new CommandCollection();
        }

        /// <summary>
        /// The work item this one was added to; null for the root.
        /// </summary>
        public WorkItem Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// Services of this work item; a lookup that fails here continues in the parents.
        /// </summary>
        public ServiceCollection Services { get; }

        public ManagedObjectCollection<WorkItem> WorkItems { get; }

        public CommandCollection Commands { get; }

        /// <summary>
        /// One set of topics serves the whole tree: a child work item uses its root's topics, so a
        /// topic fired anywhere reaches every subscriber built in the tree.
        /// </summary>
        public EventTopicCollection EventTopics
        {
            get { return _parent == null ? _eventTopics : _parent.EventTopics; }
        }

        /// <summary>
        /// Builds an object in this work item: the [InjectionConstructor] constructor (else the
        /// parameterless one, else the one with the fewest parameters) gets its [ServiceDependency]
        /// parameters from the services, then the [ServiceDependency] properties are set and the
        /// [EventSubscription] methods are subscribed to their topics.
        /// </summary>
        public object BuildNew(Type type)
        {
            object built = Builder.Construct(type, this);
            Builder.BuildUp(built, this);
            return built;
        }

        public T BuildNew<T>()
        {
            return (T)BuildNew(typeof(T));
        }

        /// <summary>
        /// Called by <see cref="ManagedObjectCollection{TItem}"/> when this work item becomes a
        /// child, before <see cref="OnAddedToParent"/>.
        /// </summary>
        internal void AttachToParent(WorkItem parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Runs once the parent is set, so anything built here sees the parent's services.
        /// </summary>
        internal virtual void OnAddedToParent()
        {
        }
    }
}
