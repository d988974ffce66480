// Stand-in for the Composite UI Application Block's object builder: marks the constructor the
// builder calls.
using System;

namespace Microsoft.Practices.ObjectBuilder
{
    [AttributeUsage(AttributeTargets.Constructor)]
    public class InjectionConstructorAttribute : Attribute
    {
    }
}
