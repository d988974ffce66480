// Stand-in for the Composite UI Application Block's object builder: constructor and property
// injection from a work item's services, and event subscription of the built object.
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Microsoft.Practices.ObjectBuilder
{
    internal static class Builder
    {
        /// <summary>
        /// Calls the [InjectionConstructor] constructor, else the parameterless one, else the one
        /// with the fewest parameters. [ServiceDependency] parameters come from the work item's
        /// services; other parameters must be optional and get their default value.
        /// </summary>
        internal static object Construct(Type type, WorkItem workItem)
        {
            ConstructorInfo[] constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance);
            ConstructorInfo constructor =
                constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                ?? constructors.OrderBy(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null)
                throw new InvalidOperationException($"{type.FullName} has no public constructor to build it with.");

            ParameterInfo[] parameters = constructor.GetParameters();
            object[] arguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                ParameterInfo parameter = parameters[i];
                if (parameter.IsDefined(typeof(ServiceDependencyAttribute), false))
                    arguments[i] = workItem.Services.Get(parameter.ParameterType, true);
                else if (parameter.HasDefaultValue)
                    arguments[i] = parameter.DefaultValue;
                else
                    throw new InvalidOperationException(
                        $"Parameter '{parameter.Name}' of the {type.FullName} constructor is neither a [ServiceDependency] nor optional.");
            }
            return constructor.Invoke(arguments);
        }

        /// <summary>
        /// Sets the public [ServiceDependency] properties and subscribes the public
        /// [EventSubscription] methods to the work item tree's topics.
        /// </summary>
        internal static void BuildUp(object built, WorkItem workItem)
        {
            Type type = built.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite && Attribute.IsDefined(property, typeof(ServiceDependencyAttribute)))
                    property.SetValue(built, workItem.Services.Get(property.PropertyType, true), null);
            }
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                    workItem.EventTopics[subscription.Topic].AddSubscription(built, method);
            }
        }
    }
}
