using Microsoft.Practices.CompositeUI;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// Base of a module's controller. The controlled work item that creates the controller hands
    /// itself over through <see cref="WorkItem"/>, then calls <see cref="Run"/>.
    /// </summary>
    public abstract class WorkItemController
    {
        /// <summary>
        /// The work item that owns this controller.
        /// </summary>
        public WorkItem WorkItem { get; set; }

        /// <summary>
        /// Starts the controller's work.
        /// </summary>
        public abstract void Run();
    }
}
