// Stand-in for the Composite UI Application Block: the services of a work item, including
// services registered on demand and built on their first lookup.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI.Collections
{
    public class ServiceCollection
    {
        /// <summary>
        /// One lock for all collections: building a service can look up services of other work
        /// items of the tree, and the lock is re-entrant on the building thread.
        /// </summary>
        private static readonly object SyncRoot = new object();

        private readonly WorkItem _owner;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Type> _onDemand = new Dictionary<Type, Type>();

        internal ServiceCollection(WorkItem owner)
        {
            _owner = owner;
        }

        public void Add<TService>(TService serviceInstance)
        {
            Add(typeof(TService), serviceInstance);
        }

        public void Add(Type serviceType, object serviceInstance)
        {
            lock (SyncRoot)
            {
                CheckNotRegistered(serviceType);
                _services.Add(serviceType, serviceInstance);
            }
        }

        /// <summary>
        /// Registers <paramref name="implementationType"/> as <paramref name="serviceType"/>; it is
        /// built in this work item when the service is first looked up.
        /// </summary>
        public void AddOnDemand(Type serviceType, Type implementationType)
        {
            lock (SyncRoot)
            {
                CheckNotRegistered(serviceType);
                _onDemand.Add(serviceType, implementationType);
            }
        }

        /// <summary>
        /// Registers every class of the assembly that carries [Service]: on demand when the
        /// attribute says so, otherwise built at once.
        /// </summary>
        public void AddServicesFromAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                foreach (ServiceAttribute attribute in type.GetCustomAttributes(typeof(ServiceAttribute), false))
                {
                    Type serviceType = attribute.RegisterAs ?? type;
                    AddOnDemand(serviceType, type);
                    if (!attribute.AddOnDemand)
                        Get(serviceType, true);
                }
            }
        }

        /// <summary>
        /// The service from this work item or its nearest parent that has it; null when none has.
        /// </summary>
        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService), false);
        }

        /// <summary>
        /// As <see cref="Get{TService}()"/>, but throws when the service is missing and
        /// <paramref name="ensureExists"/> is true.
        /// </summary>
        public TService Get<TService>(bool ensureExists)
        {
            return (TService)Get(typeof(TService), ensureExists);
        }

        /// <summary>
        /// Looks in this work item, then in its parents. Asking for <see cref="WorkItem"/> gives
        /// the owning work item itself.
        /// </summary>
        public object Get(Type serviceType, bool ensureExists)
        {
            if (serviceType == typeof(WorkItem))
                return _owner;
            for (WorkItem workItem = _owner; workItem != null; workItem = workItem.Parent)
            {
                object service = workItem.Services.GetLocal(serviceType);
                if (service != null)
                    return service;
            }
            if (ensureExists)
                throw new InvalidOperationException(
                    $"The service {serviceType.FullName} is not registered in the work item or its parents.");
            return null;
        }

        private object GetLocal(Type serviceType)
        {
            lock (SyncRoot)
            {
                object service;
                if (_services.TryGetValue(serviceType, out service))
                    return service;
                Type implementationType;
                if (!_onDemand.TryGetValue(serviceType, out implementationType))
                    return null;

                // The registration is dropped while building, so a constructor that needs its own
                // service fails instead of recursing; the instance is stored before its properties
                // are injected, so services that depend on each other through properties resolve.
                _onDemand.Remove(serviceType);
                try
                {
                    service = Builder.Construct(implementationType, _owner);
                    _services.Add(serviceType, service);
                    Builder.BuildUp(service, _owner);
                    return service;
                }
                catch
                {
                    _services.Remove(serviceType);
                    _onDemand.Add(serviceType, implementationType);
                    throw;
                }
            }
        }

        private void CheckNotRegistered(Type serviceType)
        {
            if (_services.ContainsKey(serviceType) || _onDemand.ContainsKey(serviceType))
                throw new ArgumentException($"The service {serviceType.FullName} is already registered.");
        }
    }
}
