/*
 * Keeps the undo and redo history of table commands in two stacks and mirrors the undo stack into
 * the m_UndoCommands store of the data source. AddCommand pushes a command, stores its serialized
 * XML under an id and empties the redo stack. Undo and Redo move the top command between the
 * stacks and delete or re-store its stored copy, and ReadUndoBuffer rebuilds the undo stack from
 * the store. DataTables must be set first, because every store call goes through it, and any store
 * failure resets the whole history through Clear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    internal class UndoBuffer
    {
        #region Fields

        private DataTableContainer _dataTables;
        private readonly Stack<ICommand> _undoStack = new Stack<ICommand>();
        private readonly Stack<ICommand> _redoStack = new Stack<ICommand>();
        //DataContractSerializer is threadsafe.
        private readonly DataContractSerializer _serializer = new DataContractSerializer(typeof(BaseDBCommand));

        #endregion

        #region Properties

        internal Stack<ICommand> UndoStack
        {
            get { return _undoStack; }
        }

        internal Stack<ICommand> RedoStack
        {
            get { return _redoStack; }
        }

        #endregion

        #region interface implementation

        public void AddCommand(ICommand cmd)
        {
            // The id is the current row count of m_UndoCommands, so four stored commands give id
            // 4. Redo takes a fresh id the same way.
            cmd.Id = (int)_dataTables.DataSourceBase.GetNumberOfRowsEx("m_UndoCommands", null);

            _undoStack.Push(cmd);

            // Only BaseDBCommand objects and command groups not marked in-memory are written to
            // the store; everything else lives only on the stack.
            if (cmd is BaseDBCommand || (cmd is ICommandGroup && !((ICommandGroup)cmd).IsInMemCommandGroup))
            {
                try
                {
                    MemoryStream stream = new MemoryStream();
                    _serializer.WriteObject(stream, cmd);
                    stream.Seek(0, SeekOrigin.Begin);
                    string commandText;
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        commandText = reader.ReadToEnd();
                    }
                    _dataTables.DataSourceBase.SaveUndoBufferCommand(cmd.Id, commandText);
                }
                catch (Exception e)
                {
                    // Clear also empties the redo stack here, because the undo stack is non-empty
                    // after the push.
                    MessageBox.Show(String.Format("The db command {0} persistance error:\t\n {1}, the undo buffer will be reset.", cmd, e.Message));
                    Clear();
                    return;
                }
            }
            // A new command discards everything that was undone before it.
            _redoStack.Clear();
        }

        public int UndoCount
        {
            get { return _undoStack.Count; }
        }

        public int RedoCount
        {
            get { return _redoStack.Count; }
        }

        /// <summary>
        /// Anything that is not a DataTableContainer is stored as null by the as cast.
        /// </summary>
        public IDataTableContainer DataTables
        { set { _dataTables = value as DataTableContainer; } }

        /// <summary>
        /// Only moves the command between stacks and removes its stored copy; the command's own
        /// UndoCore is not called here. Returns null when nothing is left to undo.
        /// </summary>
        internal ICommand Undo()
        {
            if (_undoStack.Count > 0)
            {
                ICommand command = _undoStack.Pop();
                SynceUndoBufferToDB(command, true);
                _redoStack.Push(command);
                return command;
            }
            return null;
        }

        internal ICommand Redo()
        {
            if (_redoStack.Count > 0)
            {
                ICommand command = _redoStack.Pop();
                SynceUndoBufferToDB(command, false);
                _undoStack.Push(command);
                return command;
            }
            return null;
        }

        #endregion

        internal void SynceUndoBufferToDB(ICommand command, bool isUndo)
        {
            if (!(command is BaseDBCommand || (command is ICommandGroup && !((ICommandGroup)command).IsInMemCommandGroup)))
                return;

            try
            {
                if (isUndo)
                    _dataTables.DataSourceBase.RemoveCommandFromUndoBuffer(command.Id);
                else
                {
                    // Redo re-stores the command under a new id taken from the current row count
                    // rather than under its earlier id.
                    command.Id = (int)_dataTables.DataSourceBase.GetNumberOfRowsEx("m_UndoCommands", null);
                    MemoryStream stream = new MemoryStream();
                    _serializer.WriteObject(stream, command);
                    stream.Seek(0, SeekOrigin.Begin);
                    string commandText;
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        commandText = reader.ReadToEnd();
                    }
                    _dataTables.DataSourceBase.SaveUndoBufferCommand(command.Id, commandText);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(String.Format("The db command {0} persistance error:\t\n {1}, the undo buffer will be reset.", command, e.Message));
                Clear();
            }
        }

        /// <summary>
        /// Replaces both stacks with what the store holds. Commands are pushed in the order the
        /// store returns them, so the last one ends on top, and texts that fail to deserialize are
        /// skipped. Each command is re-bound to the container and has its table resolved from its
        /// table name.
        /// </summary>
        internal void ReadUndoBuffer()
        {
            _undoStack.Clear();
            _redoStack.Clear();

            var unDoIdCommands = _dataTables.DataSourceBase.ReadUndoBuffer();
            foreach (var id2Command in unDoIdCommands)
            {
                var iCom = DeSerializeCommand(id2Command.Value);
                if (iCom != null)
                {
                    iCom.DataTables = _dataTables;
                    iCom.SetTableFromTableName();
                    _undoStack.Push((ICommand)iCom);
                }
            }
        }

        private IDBCommand DeSerializeCommand(string commandText)
        {
            IDBCommand command = null;
            try
            {
                // The text is encoded as UTF-8, matching the encoding the serializer writes.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(commandText)))
                {
                    stream.Position = 0;
                    command = (IDBCommand)_serializer.ReadObject(stream);
                }
            }
            catch (Exception exc)
            {
                // Errors are logged only when a log service is present. Either way the method
                // returns null, which ReadUndoBuffer skips.
                if (_dataTables.LogService != null)
                    _dataTables.LogService.AddToView(exc.Message, TraceEventType.Error);
            }

            return command;
        }

        internal void Clear()
        {
            // With nothing to undo, the store is left untouched and only the redo stack is
            // emptied.
            if (_undoStack.Count == 0)
            {
                _redoStack.Clear();
                return; // no entries to clear
            }
            
            ((ScenarioManager)_dataTables.DataSourceBase.ScenarioManager).SyncCurScenarioStatusFromUndoBuffer();

            // The scenario status is synced from the undo buffer above before the stacks and the
            // stored buffer are emptied.
            _undoStack.Clear();
            _redoStack.Clear();

            _dataTables.DataSourceBase.ClearUndoBuffer();
            _dataTables.DataSourceBase.PersistStatusAndMediaTables(); // persist these tables when cleared.
        }
    }
}
