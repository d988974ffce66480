/*
 * Base for commands that change rows in the shared data tables. It holds the container and the
 * table a command acts on, allows undo only after a successful run, and defines the hooks that
 * subclasses override. Subclasses implement Execute, UndoCore and TableActionMuids, and Undo here
 * calls UndoCore only once a run has ended in Success. When a serializer sets the TableName data
 * member, only the name is stored, so SetTableFromTableName must run before _table can be used.
 * The KnownType list names the concrete commands a serializer may find in this base's place.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "BaseDBCommand", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    [KnownType(typeof(Insert))]
    [KnownType(typeof(InsertBaseLink))]
    [KnownType(typeof(SqnInsert))]
    [KnownType(typeof(RenameMuid))]
    [KnownType(typeof(SetValueDouble))]
    [KnownType(typeof(SetValueInt))]
    [KnownType(typeof(SetValueString))]
    [KnownType(typeof(SetValueDateTime))]
    [KnownType(typeof(SetValueForeignKey))]
    [KnownType(typeof(SetValueSqn))]
    [KnownType(typeof(SetMultiValues))]
    [KnownType(typeof(MoveNode))]
    [KnownType(typeof(MoveConnectLineSourceObj))]
    [KnownType(typeof(Delete))]
    [KnownType(typeof(DeleteCascade))]
    [KnownType(typeof(MultiDelete))]
    [KnownType(typeof(MultiDeleteCascade))]
    [KnownType(typeof(DeleteCatchment))]
    [KnownType(typeof(SqnDelete))]
    [KnownType(typeof(UpdateGeom))]
    [KnownType(typeof(UpdateFromNode))]
    [KnownType(typeof(UpdateToNode))]
    [KnownType(typeof(UpdateGeomHasFromToNode))]
    [KnownType(typeof(UpdatePolygonBasedGeometry))]
    [KnownType(typeof(UpdateStringFieldsByValue))]
    [KnownType(typeof(UpdateIntFieldsByValue))]
    [KnownType(typeof(UpdatePolyBasedConPolyID))]
    [KnownType(typeof(UpdatePolyBasedConToNetLink))]
    [KnownType(typeof(UpdatePolyBasedConToNetNode))]
    [KnownType(typeof(UpdateCatchConType))]
    [KnownType(typeof(UpdatePolygonBasedCentroid))]
    [KnownType(typeof(UpdateConnectLineLocationTypeChange))]
    [KnownType(typeof(UpdateConnectLineLocationValueChange))]
    public abstract class BaseDBCommand : BaseCommand, IDBCommand
    {
        /// <summary>
        /// The data tables
        /// </summary>
        protected DataTableContainer _dataTables;
        /// <summary>
        /// The muids dictionary
        /// </summary>
        protected Dictionary<string, List<Interface.EventArgs.CommandResultInfo>> muidsDictionary;

        protected bool _backuped;
        // The table the command acts on; subclasses set it in their constructors, and
        // SetTableFromTableName sets it from the stored name.
        protected IMUTable _table;
        // Written only by the TableName setter and read only by SetTableFromTableName.
        private string _tableName;

        // Reverses the command; reached through Undo, which checks the status first.
        public abstract void UndoCore();

        /// <summary>
        /// Gets the muids.
        /// </summary>
        /// <returns></returns>
        public abstract Dictionary<string, List<Interface.EventArgs.CommandResultInfo>> TableActionMuids { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDBCommand"/> class.
        /// </summary>
        /// <param name="dataTables">The data tables.</param>
        protected BaseDBCommand(IDataTableContainer dataTables)
        {
            // Because of the cast, any container that is not a DataTableContainer fails here with
            // an InvalidCastException.
            _dataTables = (DataTableContainer)dataTables;
            _status = UndoCommandStatus.None;
        }

        public virtual void SetTableFromTableName()
        {
            switch (_tableName)
            {
                // A null or empty name leaves the command without a table instead of failing.
                case null:
                case "":
                    _table = null;
                    break;
                default:
                    // Any lookup failure is written to the console and rethrown as a
                    // NotImplementedException carrying the table name.
                    try
                    {
                        _table = _dataTables[_tableName];
                    }
                    catch (Exception)
                    {
                        Console.Out.WriteLine("_tableName = {0}", _tableName);
                        throw new NotImplementedException(_tableName);
                    }
                    break;
            }
        }

        #region public properties

        /// <summary>
        /// Gets or sets the data tables.
        /// </summary>
        /// <value>
        /// The data tables.
        /// </value>
        public IDataTableContainer DataTables
        {
            get { return _dataTables; }
            set { _dataTables = (DataTableContainer)value; }
        }

        public override void Undo()
        {
            // A command that never ran, is still executing or is already undone only gets an error
            // message, and its status stays as it was.
            if (_status != UndoCommandStatus.Success)
            {
                ErrorMessages.Add(Properties.Resources.Cannot_undo_command_not_successful);
                return;
            }

            UndoCore();
        }

        #endregion

        #region private attributes

        // Serialized as the live table's name; when read back, the setter only stores the name
        // into _tableName and does not look the table up.
        [DataMember]
        private string TableName
        {
            get
            {
                return _table != null ? _table.TableName : null;
            }
            set { _tableName = value; }
        }

        // Null here; delete commands override it to report the rows in other tables that need
        // re-validation.
        public virtual Dictionary<string, List<string>> ValidationTableMuids
        {
            get { return null; }
        }

        #endregion
    }
}
