// Stand-in for the Composite UI Application Block: base class of a module's entry point; the
// shell builds it and calls Load.
namespace Microsoft.Practices.CompositeUI
{
    public class ModuleInit
    {
        public virtual void Load()
        {
        }
    }
}
