// Stand-in for the Composite UI Application Block: a work item that builds a controller object
// when it is added to its parent.
using System;
using System.Reflection;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    public class ControlledWorkItem<TController> : WorkItem where TController : new()
    {
        public TController Controller { get; private set; }

        /// <summary>
        /// Creates the controller, hands it this work item through its "WorkItem" property (the
        /// setter may be non-public and declared on a base class), injects its [ServiceDependency]
        /// properties and subscribes its [EventSubscription] methods.
        /// </summary>
        internal override void OnAddedToParent()
        {
            TController controller = new TController();
            for (Type type = typeof(TController); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty("WorkItem",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                MethodInfo setter = property?.GetSetMethod(true);
                if (setter != null && property.PropertyType.IsInstanceOfType(this))
                {
                    setter.Invoke(controller, new object[] { this });
                    break;
                }
            }
            Builder.BuildUp(controller, this);
            Controller = controller;
        }
    }
}
