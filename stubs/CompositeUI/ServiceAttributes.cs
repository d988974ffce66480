// Stand-in for the Composite UI Application Block: attributes that register a class as a service
// and mark what the builder injects from the work item's services.
using System;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Registers the class as the service <see cref="RegisterAs"/> when
    /// <see cref="Collections.ServiceCollection.AddServicesFromAssembly"/> scans its assembly.
    /// With <see cref="AddOnDemand"/> the instance is built on the first Get, otherwise at once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ServiceAttribute : Attribute
    {
        public ServiceAttribute(Type registerAs)
        {
            RegisterAs = registerAs;
        }

        public Type RegisterAs { get; }

        public bool AddOnDemand { get; set; }
    }

    /// <summary>
    /// The parameter or property gets the service of its type from the building work item; a
    /// WorkItem-typed one gets that work item itself. A missing service makes the build throw.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
    }
}
