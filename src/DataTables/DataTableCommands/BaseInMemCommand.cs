/*
 * Wraps a pair of caller-supplied callbacks, each stored with the data it is invoked on, as an
 * undoable command. SetRedoOperation and SetUndoOperation must be called before Execute and Undo;
 * while a pair is unset, the matching method does nothing and leaves the status as it was.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    public class BaseInMemCommand<T> : BaseCommand
    {
        #region Fields
        private UndoRedoOperation<T> _undoOp;
        private UndoRedoOperation<T> _redoOp;
        private T _undoData;
        private T _redoData;

        #endregion

        #region Methods

        public bool UndoReady()
        {
            return _undoOp != null;
        }
        public bool RedoReady()
        {
            return _redoOp != null;
        }
        public void SetUndoOperation(UndoRedoOperation<T> undoOperation,T undoData)
        {
            _undoOp = undoOperation;
            _undoData = undoData;
        }
        public void SetRedoOperation(UndoRedoOperation<T> redoOperation,T redoData)
        {
            _redoOp = redoOperation;
            _redoData = redoData;
        }
    

        #endregion

        public int Id { get; set; }
        public override void Execute()
        {
            // The first run and every redo both go through the redo callback, so that callback
            // must apply the change from any state Undo leaves behind.
            if (_redoOp != null)
            {
                _redoOp(_redoData);
                _status = UndoCommandStatus.ExecuteSuccessful;
            }
        }

        public override void Undo()
        {
            if (_undoOp != null)
            {
                _undoOp(_undoData);
                _status = UndoCommandStatus.UndoSuccessful;
            }
        }
     
    }
}
