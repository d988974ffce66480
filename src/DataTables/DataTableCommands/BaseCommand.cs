using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Abstract root of the undoable commands; only fields marked DataMember survive serialization
    /// into the undo history, so error messages and the table reference are rebuilt afterwards.
    /// </summary>
    [DataContract(Name = "BaseCommand", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    [KnownType(typeof(CommandGroup))]
    public abstract class BaseCommand : ICommand
    {
        /// <summary>
        /// The status.
        /// </summary>
        [DataMember]
        protected UndoCommandStatus _status;
        /// <summary>
        /// The time of exceution
        /// </summary>
        [DataMember]
        protected DateTime _timeOfExceution;
        /// <summary>
        /// The error messages
        /// </summary>
        private List<string> _errorMessages;
        /// <summary>
        /// Serialized together with status and execution time, so a restored command still reports
        /// how long its last run took.
        /// </summary>
        [DataMember]
        private long _exceutionDuration;

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public abstract void Execute();
        /// <summary>
        /// Undoes this instance.
        /// </summary>
        public abstract void Undo();

        /// <summary>
        /// Identifier used for sequential undo-redo
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets the status.
        /// </summary>
        public UndoCommandStatus Status { get { return _status; } }
        /// <summary>
        /// The error list is not serialized, so it is created on first access; after
        /// deserialization it starts empty.
        /// </summary>
        public List<string> ErrorMessages { get { return _errorMessages ?? (_errorMessages = new List<string>()); } }
        /// <summary>
        /// Gets the time of exceution.
        /// </summary>
        /// <value>
        /// The time of exceution.
        /// </value>
        public DateTime TimeOfExceution { get { return _timeOfExceution; } }

        public long ExecuteDuration { get { return _exceutionDuration; } set { _exceutionDuration = value; } }
    }
}
