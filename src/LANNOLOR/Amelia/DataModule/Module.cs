/*
 * Load starts the module by adding a ControlledWorkItem<ModuleController> under the injected root
 * work item and running its controller. The controller then works through its event subscriptions.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using  LANNOLOR.Amelia.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.DataModule
{
    public class Module : ModuleInit
    {
        WorkItem _rootWorkItem;

        /// <summary>
        /// The root work item comes in as a service dependency and is kept only so Load can add the
        /// child work item under it.
        /// </summary>
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }
        /// <summary>
        /// Often, a module will want to register things in its Load method.
        /// </summary>
        public override void Load()
        {
            base.Load();
            ControlledWorkItem<ModuleController> wi = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem< ModuleController>>();
            wi.Controller.Run();
        }

    }

}
