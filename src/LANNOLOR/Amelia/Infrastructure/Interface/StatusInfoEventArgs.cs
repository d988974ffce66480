using System;
using System.Diagnostics;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// A status message for the shell's status bar and log, with an optional progress value.
    /// Serializable because the MDB import server raises it across .NET Remoting.
    /// </summary>
    [Serializable]
    public class StatusInfoEventArgs : EventArgs
    {
        /// <param name="message">Text to show.</param>
        /// <param name="addToLog">True to also write the message to the log view.</param>
        /// <param name="eventType">Severity of the message.</param>
        /// <param name="progress">Progress so far; -1 when there is none to show.</param>
        /// <param name="progressMaximum">Value of <paramref name="progress"/> at completion.</param>
        public StatusInfoEventArgs(string message, bool addToLog, TraceEventType eventType, int progress, int progressMaximum)
        {
            Message = message;
            AddToLog = addToLog;
            EventType = eventType;
            Progress = progress;
            ProgressMaximum = progressMaximum;
        }

        public string Message { get; private set; }

        public bool AddToLog { get; private set; }

        public TraceEventType EventType { get; private set; }

        public int Progress { get; private set; }

        public int ProgressMaximum { get; private set; }
    }
}
