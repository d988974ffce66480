using System;
using System.Diagnostics;
using System.Threading;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using UndoRedoEventArgs = LANNOLOR.UndoRedoManager.Interface.UndoEventArgs<string>;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables {
    /// <summary>
    /// <see cref="IAmlUndoRedoManager"/> implementation.
    /// </summary>
    [Service(typeof(IAmlUndoRedoManager), AddOnDemand = true)]
	public class AmlUndoRedoManager : IAmlUndoRedoManager {
        /// <summary>
        /// Threshold in milliseconds. An undo or redo of a command whose recorded ExecuteDuration
        /// exceeded 3000 ms shows the wait screen.
        /// </summary>
        const long WaitingUITime = 3000L;
        private readonly Stopwatch _stopwatch;
        private readonly UndoBuffer _undoBuffer;
        private WorkItem _workItem;
        private ILogService _logService;
        private Action<string, string> _waitingUIStart;
        private Action _waitingUIEnd;
        private UndoRedoManager.Interface.IUndoRedoManager commonUndoManager;
        public AmlUndoRedoManager() {
            _undoBuffer = new UndoBuffer();
            _stopwatch = new Stopwatch();
        }		
        public void RegisterWaitUI(Action<string, string> waitUIStart, Action waitUIEnd) {
            _waitingUIStart = waitUIStart;
            _waitingUIEnd = waitUIEnd;
        }
		public UndoRedoManager.Interface.IUndoRedoManager CommonUndoManager {
			get { return commonUndoManager; }
			set {
				commonUndoManager = value;
				if (commonUndoManager != null) {
					// Every common-manager record is mirrored by a CommonComponentCommand, so this
					// manager's history stays in step with it.
					CommonComponentCommand.CommonUndoManager = commonUndoManager;
					// Removing the handler before adding it keeps a repeated assignment of the
					// same manager from subscribing twice. The handler is not removed from a
					// manager that gets replaced.
					commonUndoManager.RecordCreated -= OnCommonRecordCreated;
					commonUndoManager.RecordCreated += OnCommonRecordCreated;
				}
			}
		}
        /// <summary>
        /// Work item.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem {
            get { return _workItem; }
            set { _workItem = value; }
        }
        /// <summary>
        /// Gets or sets <see cref="ILogService"/>.
        /// </summary>
        /// <value>
        /// The <see cref="ILogService"/>.
        /// </value>
        [ServiceDependency]
        public ILogService LogService {
            get { return _logService; }
            set { _logService = value; }
        }
        /// <summary>
        /// Read all commands in the undo buffer. This method is mainly used for debugging purpose.
        /// </summary>
        public void ReadUndoBuffer() {
            _undoBuffer.ReadUndoBuffer();
        }
        /// <summary>
        /// Occurs after a command has been executed.
        /// </summary>
        public event EventHandler<EventArgs<CmdExeInfo>> AfterExeCmd;
        /// <summary>
        /// Occurs after an undo operation.
        /// </summary>
        public event EventHandler<EventArgs<CmdExeInfo>> AfterUndo;
        /// <summary>
        /// Occurs after a redo operation.
        /// </summary>
        public event EventHandler<EventArgs<CmdExeInfo>> AfterRedo;
        /// <summary>
        /// Number of commands in undo buffer.
        /// </summary>
        public int UndoCount {
            get { return _undoBuffer.UndoCount; }
        }
        /// <summary>
        /// Number of commands in redo buffer.
        /// </summary>
        public int RedoCount {
            get { return _undoBuffer.RedoCount; }
        }
        /// <summary>
        /// Sets current <see cref="IDataTableContainer"/>.
        /// </summary>
        public IDataTableContainer DataTables {
            set {
                _undoBuffer.DataTables = value;
            }
        }
        /// <summary>
        /// Updates undo/redo menu items state.
        /// </summary>
        private void UpdateUndoRedoMenuItems() {
            // Menu state is only touched when the SysCommonModule work item is loaded. Otherwise
            // the call does nothing.
            if (_workItem != null && _workItem.WorkItems.Contains("SysCommonModule")) {
                _workItem.WorkItems["SysCommonModule"].Commands["Undo"].Status = (_undoBuffer.UndoCount > 0 ? CommandStatus.Enabled : CommandStatus.Disabled);
                _workItem.WorkItems["SysCommonModule"].Commands["Redo"].Status = (_undoBuffer.RedoCount > 0 ? CommandStatus.Enabled : CommandStatus.Disabled);
            }
        }
		// this is a hack: we are relying on the commonUndoManager to tell us when to add a command
		// this does not work if multiple plug-ins use the same commonUndoManager
		private void OnCommonRecordCreated(object sender, EventArgs e) {
			_undoBuffer.AddCommand(new CommonComponentCommand());
			UpdateUndoRedoMenuItems();
		}
		/// <summary>
        /// Executes a command or adds a command to the current transaction.
        /// </summary>
        /// <param name="command"><see cref="ICommand"/> to be executed or added to the current transaction.</param>
        /// <param name="sender">The sender of the command. If null simply regard the undo manager.</param>
        /// <param name="bNotifying">Whether or not notifying the sender.</param>
        /// <returns>True if the command has been executed, false otherwise (transaction active).</returns>
        public bool ExecuteCommand(ICommand command, object sender = null, bool bNotifying = true) {
            Stopwatch stopwatch = Stopwatch.StartNew();
            // The wait screen is shown at most once per transaction, once the group holds more
            // than 500 commands or a multi-delete covers more than 500 items. EndTransaction
            // closes it.
            if (_curTran != null) {
                // for the time being, since MultiDelete is usually executed within transactions, we force UI time out here
                MultiDelete multiDelCmd = command as MultiDelete; 
                if (_waitingUIStart != null && !_waitUI) {
                    if (_curTran.Count() > 500 || (multiDelCmd != null && multiDelCmd.MuidCount > 500L)) {
                        _waitingUIStart(null, "Executing ...");
                        _waitUI = true;
                    }
                }
            }
            if (command != null) command.Execute();
            // A null command or one that did not reach Executed is never added to the history or
            // to a transaction.
            if (command == null || command.Status != UndoCommandStatus.Executed)
                return false;
            stopwatch.Stop();
            // Inside a transaction the command is collected instead of pushed. The sender and
            // notify flag of the last collected command are the ones reported when the transaction
            // ends.
            if (_curTran != null) {
                _curSender = sender;
                _curNotifying = bNotifying;
                _curTran.Add(command);
                return false;
            }
            if (_logService != null) {
                var cmdGroup = command as CommandGroup;
                var cmdCounter = cmdGroup != null ? cmdGroup.Count() : 1;
                _logService.AddToView(string.Format("Command {0} execute time: {1}, command count: {2}", command.GetType().Name, stopwatch.ElapsedMilliseconds, cmdCounter), TraceEventType.Verbose);
            }
            // The stopwatch resumes so that ExecuteDuration covers execution plus the push, menu
            // update and AfterExeCmd handlers. The logged time covers execution only.
            stopwatch.Start();
            _undoBuffer.AddCommand(command);
            UpdateUndoRedoMenuItems();
		    if (AfterExeCmd != null)
		        AfterExeCmd(this, new EventArgs<CmdExeInfo>(new CmdExeInfo(command, sender, bNotifying)));
            stopwatch.Stop();
            // ExecuteDuration is later compared with WaitingUITime during undo and redo to decide
            // whether to show the wait screen.
            command.ExecuteDuration = stopwatch.ElapsedMilliseconds;
            return true;
        }
        private bool _undoGoingOn;
        private bool _redoGoingOn;
        /// <summary>
        /// Records a undo operation to undo buffer.
        /// </summary>
        /// <typeparam name="T">The type of operation data.</typeparam>
        /// <param name="undoOperation">The undo action.</param>
        /// <param name="undoData">The operation data.</param>
        public void RecordUndo<T>(UndoRedoOperation<T> undoOperation, T undoData) {
            // While an undo runs, an operation recorded by the data layer is the inverse of what
            // is being undone. It is attached as the redo step of the command now on top of the
            // redo stack, or of a group's current command, instead of becoming a new undo entry.
            if (_undoGoingOn) {
                // we are actually inside an undo operation
                var previous = _undoBuffer.RedoStack.Peek() as BaseInMemCommand<T>;
                // A command whose redo step is already set is left alone. The operation then falls
                // through and is not recorded anywhere.
                if (previous != null && !previous.RedoReady()) {
                    previous.SetRedoOperation(undoOperation, undoData);
                    return;
                }
                var previousGroup = _undoBuffer.RedoStack.Peek() as CommandGroup;
                if (previousGroup != null) {
                    var prev = previousGroup.CurrentCommand as BaseInMemCommand<T>;
                    if (prev != null && !prev.RedoReady()) {
                        prev.SetRedoOperation(undoOperation, undoData);
                        return;
                    }
                }
            }
            else if (!_redoGoingOn) {
                // Outside a transaction each recorded operation becomes its own undo entry. Inside
                // one it joins the current group.
                if (_curTran == null) {
                    var cmd = new BaseInMemCommand<T>();
                    cmd.SetUndoOperation(undoOperation, undoData);
                    _undoBuffer.AddCommand(cmd);
                }
                else {
                    var cmd = new BaseInMemCommand<T>();
                    cmd.SetUndoOperation(undoOperation, undoData);
                    // inside a transaction, add the command to the current tran           
                    _curTran.Add(cmd);
                }
                UpdateUndoRedoMenuItems();
            }
        }
        /// <summary>
        /// Begins a transaction. Nested Begin/End behaves as expected.
        /// </summary>
        /// <param name="dataTables">The IDataTableContainer related to the transaction, if any. Must be specified if more than one transaction group can be active (concurrently) for the system, otherwise opening DataTables will get tricky.</param>
        public void BeginTransaction(IDataTableContainer dataTables = null) {
            // Only the outermost BeginTransaction creates the group and resets timing and
            // wait-screen state. Nested calls just raise the depth, so their commands join the
            // same group.
            if (Interlocked.Increment(ref _curTranRecursive) == 1) {
                _stopwatch.Restart();
                _waitUI = false;
                if (dataTables == null) { // default behavior, to allow multiple transaction groups to be active, DataTables should be specified in command parameters
                    _curTran = new CommandGroup(null, false);
                }
                else {
                    _curTran = new CommandGroup(dataTables, false);                   
                    // When a container is given, a database transaction is opened with the group.
                    // EndTransaction commits it whether or not any command was collected.
                    dataTables.DataSource.ExecuteSqlNonQuery("BEGIN TRANSACTION;", null);
                    _curTran.BeginDbTransaction();
                }              
            }
            
        }
        /// <summary>
        /// Ends a transaction.
        /// </summary>
        /// <returns>The <see cref="ICommand"/>.</returns>
        public ICommand EndTransaction() {
            // Only the outermost EndTransaction does the work, and the depth guard keeps an
            // unmatched call from driving the counter below zero. Any other call returns null.
            if (_curTranRecursive > 0 && Interlocked.Decrement(ref _curTranRecursive) == 0) {
                var result = _curTran;
                _curTran = null;

                // An empty group is not pushed, so a Begin/End pair with no successful command
                // leaves no entry in the history. A database transaction is still committed.
                if (result.Count() > 0) {
                    _undoBuffer.AddCommand(result);
                    UpdateUndoRedoMenuItems();

                    // Database groups are committed after being pushed and after the menu update.
                    // The group becomes undoable before the commit runs.
                    if (!result.IsInMemCommandGroup) {
                        result.DataTables.DataSource.ExecuteSqlNonQuery("COMMIT;", null);
                        result.EndDbTransaction();
                    }
                    _stopwatch.Stop();
                    _logService.AddToView(string.Format("Command {0} execution time: {1}, command count: {2}", result.GetType().Name, _stopwatch.ElapsedMilliseconds, result.Count()), TraceEventType.Verbose);
                    _stopwatch.Start();
                    if (AfterExeCmd != null)
                        AfterExeCmd(this, new EventArgs<CmdExeInfo>(new CmdExeInfo(result, _curSender, _curNotifying)));
                    _stopwatch.Stop();
                    result.ExecuteDuration = _stopwatch.ElapsedMilliseconds;
                }
                else if (!result.IsInMemCommandGroup) {
                    result.DataTables.DataSource.ExecuteSqlNonQuery("COMMIT;", null);
                }
                if (_waitingUIEnd != null && _waitUI)
                    _waitingUIEnd();
                return result;
            }
            return null;
        }
        /// <summary>
        /// To get all commands, for access to the full stack, in the UndoBuffer.
        /// </summary>
        /// <returns></returns>
        public ICommand[] GetUndoBufferCommands() {
            return _undoBuffer.UndoStack.ToArray();
        }
        /// <summary>
        /// Undoes the last executed or redone command.
        /// </summary>
        /// <param name="sender">The specified command sender for last undo, whose ExecutionCompleted event handler should be ignored.</param>
        /// <param name="bNotifying">The command result notifying flag for last undo.</param>
        /// <returns>The <see cref="ICommand"/></returns>
        public ICommand UndoCommand(object sender = null, bool bNotifying = true) {
            Stopwatch stopwatch = Stopwatch.StartNew();
            // The buffer hands back the command to undo before it is undone. The flag below must
            // be set before cmd.Undo so that RecordUndo routes the operations it triggers to the
            // redo side.
            ICommand cmd = _undoBuffer.Undo();
            var bShowingUI = false;
            try {
                _undoGoingOn = true;
                if (cmd != null) {
                    if (_waitingUIStart != null && cmd.ExecuteDuration > WaitingUITime) {
                        _waitingUIStart(null, "Executing ...");
                        bShowingUI = true;
                    }
                    cmd.Undo();
                    // The log, menu update and AfterUndo run only when the command actually
                    // reaches Undone. The command is returned either way.
                    if (cmd.Status == UndoCommandStatus.Undone) {
                        stopwatch.Stop();
                        var cmdGroup = cmd as CommandGroup;
                        var cmdCounter = cmdGroup != null ? cmdGroup.Count() : 1;
                        _logService.AddToView(string.Format("Command {0} undo time: {1}, command count: {2}", cmd.GetType().Name, stopwatch.ElapsedMilliseconds, cmdCounter), TraceEventType.Verbose);
                        UpdateUndoRedoMenuItems();
						if (AfterUndo != null)
							AfterUndo(this, new EventArgs<CmdExeInfo>(new CmdExeInfo(cmd, sender, bNotifying)));
                    }
                }
            }
            finally {
                _undoGoingOn = false;
                if (_waitingUIEnd != null && bShowingUI)
                    _waitingUIEnd();
            }
            return cmd;
        }
        /// <summary>
        /// Redoes the last undone command.
        /// </summary>
        /// <param name="sender">The specified command sender for last redo, whose ExecutionCompleted event handler should be ignored.</param>
        /// <param name="bNotifying">The command result notifying flag for last redo.</param>
        /// <returns>The <see cref="ICommand"/></returns>
        public ICommand RedoCommand(object sender = null, bool bNotifying = true) {
            Stopwatch stopwatch = Stopwatch.StartNew();
            ICommand cmd = _undoBuffer.Redo();
            var bShowingUI = false;
            try {
                // The flag stops RecordUndo from adding entries while the command is executed
                // again.
                _redoGoingOn = true;
                if (cmd != null) {
                    if (_waitingUIStart != null && cmd.ExecuteDuration > WaitingUITime) {
                        _waitingUIStart(null, "Executing ...");
                        bShowingUI = true;
                    }
                    cmd.Execute();
                    if (cmd.Status == UndoCommandStatus.Executed) {
                        stopwatch.Stop();
                        var cmdGroup = cmd as CommandGroup;
                        var cmdCounter = cmdGroup != null ? cmdGroup.Count() : 1;
                        _logService.AddToView(string.Format("Command {0} redo time: {1}, command count: {2}", cmd.GetType().Name, stopwatch.ElapsedMilliseconds, cmdCounter), TraceEventType.Verbose);
                        UpdateUndoRedoMenuItems();
						if (AfterRedo != null)
							AfterRedo(this, new EventArgs<CmdExeInfo>(new CmdExeInfo(cmd, sender, bNotifying)));
                    }
                }
            }
            finally {
                _redoGoingOn = false;
                if (_waitingUIEnd != null && bShowingUI)
                    _waitingUIEnd();
            }
            return cmd;
        }
        /// <summary>
        /// On instability of dataset, clears the undo/redo buffer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("DataBaseChanging", ThreadOption.UserInterface)]
		public void OnDataBaseChanging(object sender, DbChangeEventArgs e) {
            // Database changes invalidate all recorded commands, so the whole history is dropped.
            ClearUndoRedoBuffer();
        }
        /// <summary>
        /// Clears undo/redo buffer.
        /// </summary>
        public void ClearUndoRedoBuffer() {
            _undoBuffer.Clear();
            UpdateUndoRedoMenuItems();
        }

        /// <summary>
        /// Holds the active CommandGroup, to which added commands should be add (if instead of in the TL DataTables).
        /// </summary>
        private CommandGroup _curTran;
        /// <summary>
        /// Parameters of EndTransaction() waiting to be applied after End transaction.
        /// </summary>
        private object _curSender;
        private bool _curNotifying;
        /// <summary>
        /// Nesting depth of the active transaction.
        /// </summary>
        private int _curTranRecursive;

        private bool _waitUI;
    }
}
