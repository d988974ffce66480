// Stand-in for the Composite UI Application Block: the child objects of a work item (used for its
// child work items), kept by ID.
using System;
using System.Collections.Generic;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI.Collections
{
    public class ManagedObjectCollection<TItem> where TItem : class
    {
        private readonly WorkItem _owner;
        private readonly Dictionary<string, TItem> _items = new Dictionary<string, TItem>();

        internal ManagedObjectCollection(WorkItem owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The item with this ID, or null.
        /// </summary>
        public TItem this[string id]
        {
            get
            {
                lock (_items)
                {
                    TItem item;
                    return _items.TryGetValue(id, out item) ? item : null;
                }
            }
        }

        public bool Contains(string id)
        {
            lock (_items)
                return _items.ContainsKey(id);
        }

        public TTypeToBuild AddNew<TTypeToBuild>() where TTypeToBuild : class, TItem, new()
        {
            return AddNew<TTypeToBuild>(Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Creates the item and adds it under <paramref name="id"/>. A work item becomes a child of
        /// the owner (a controlled one builds its controller then); any other item is built up in
        /// the owner.
        /// </summary>
        public TTypeToBuild AddNew<TTypeToBuild>(string id) where TTypeToBuild : class, TItem, new()
        {
            TTypeToBuild item = new TTypeToBuild();
            lock (_items)
                _items.Add(id, item);
            WorkItem child = item as WorkItem;
            if (child != null)
            {
                child.AttachToParent(_owner);
                child.OnAddedToParent();
            }
            else
            {
                Builder.BuildUp(item, _owner);
            }
            return item;
        }
    }
}
