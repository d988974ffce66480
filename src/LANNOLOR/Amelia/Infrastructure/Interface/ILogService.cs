using System.Diagnostics;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// The shell's log view.
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// Appends a message of the given severity to the log view.
        /// </summary>
        void AddToView(string message, TraceEventType eventType);
    }
}
