/*
 * Runs a list of commands as one unit. Execute runs them in order and Undo runs them in reverse;
 * each stops and rethrows at the first command whose status is not the expected success value.
 * When a data table container is attached and the static inDBTransaction flag is 0, the group
 * opens a SQL transaction itself. It commits that transaction after all commands succeed and rolls
 * it back on any exception. The flag is shared by every CommandGroup instance, so a group that
 * finds it already set runs its children inside the existing transaction. The DataTables setter
 * pushes the container into each IDBCommand child, and the two muid properties merge the
 * children's results after a successful run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Command group. Note that it is not thread safe, use only within single background task. 
    /// </summary>
    [DataContract(Name = "CommandGroup", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class CommandGroup : BaseCommand, ICommandGroup
    {
        /// <summary>
        /// Shared by all instances: 1 means a transaction is already open or was declared open by
        /// BeginDbTransaction. Execute and Undo start, commit or roll back a transaction only when
        /// they find the flag at 0 and set it themselves.
        /// </summary>
        private static int inDBTransaction = 0;

        /// <summary>
        /// Child commands in execution order; Undo walks a reversed copy of this list, not the list
        /// itself.
        /// </summary>
        [DataMember] private readonly List<ICommand> _commandList;

        [DataMember] private readonly bool _isNeedExecution;

        /// <summary>
        /// True when the group is constructed with a null container; such a group never opens a
        /// transaction and ignores later DataTables assignments.
        /// </summary>
        [DataMember]
        private readonly bool _isInMemCommandGroup;

        /// <summary>
        /// Set to each child just before it runs. When Execute or Undo throws, it is left pointing
        /// at the child that failed; it is reset to null only after all children succeed.
        /// </summary>
        private ICommand _currentCommand;

        public bool IsNeedExecution
        {
            get { return _isNeedExecution; }
        }

        public ICommand CurrentCommand
        {
            get { return _currentCommand; }
        }

        private IDataTableContainer _dataTables;

        /// <summary>
        /// When isNeedExecution is false the group starts with Success status, so the muid
        /// properties below return results without Execute having run.
        /// </summary>
        public CommandGroup(IDataTableContainer dataTables, bool isNeedExecution = true)
        {
            _dataTables = dataTables;
            _isInMemCommandGroup = _dataTables == null;
            _isNeedExecution = isNeedExecution;
            _commandList = new List<ICommand>();
            if (!_isNeedExecution)
            {
                _status = UndoCommandStatus.Success;
            }
        }

        /// <summary>
        /// Copies the given sequence into a new list, so later changes to the source collection do
        /// not affect the group.
        /// </summary>
        public CommandGroup(IEnumerable<ICommand> commands, IDataTableContainer dataTables)
        {
            _dataTables = dataTables;
            _isInMemCommandGroup = _dataTables == null;
            _commandList = new List<ICommand>(commands);
        }

        public bool IsInMemCommandGroup
        {
            get { return _isInMemCommandGroup; }
        }

        public void Add(ICommand command)
        {
            _commandList.Add(command);
        }

        public void Insert(int index, ICommand command)
        {
            _commandList.Insert(index, command);
        }

        public void Remove(ICommand command)
        {
            _commandList.Remove(command);
        }

        public int Count()
        {
            return _commandList.Count;
        }

        public void Clear()
        {
            _commandList.Clear();
        }

        public IDataTableContainer DataTables
        {
            get { return _dataTables; }
            // Ignored for in-memory groups. Otherwise the new container replaces the current one
            // and is also assigned to every child that implements IDBCommand; other children are
            // left untouched.
            set
            {
                if (_isInMemCommandGroup)
                {
                    return;
                }
                _dataTables = value;
                foreach (ICommand command in _commandList)
                {
                    var dbCommand = command as IDBCommand;
                    if (dbCommand != null)
                    {
                        dbCommand.DataTables = _dataTables;
                    }
                }
            }
        }

        /// <summary>
        /// Requires every child to derive from BaseDBCommand; the cast throws InvalidCastException
        /// for any other child type.
        /// </summary>
        public void SetTableFromTableName()
        {
            foreach (ICommand command in _commandList)
            {
                ((BaseDBCommand)command).SetTableFromTableName();
            }
        }

        /// <summary>
        /// Only sets the shared flag and sends no SQL. While the flag is 1, groups run their
        /// children without opening, committing or rolling back a transaction of their own.
        /// </summary>
        public void BeginDbTransaction()
        {
            inDBTransaction = 1;
        }

        /// <summary>
        /// Clears the shared flag without sending SQL, so the next group to execute opens its own
        /// transaction again.
        /// </summary>
        public void EndDbTransaction()
        {
            inDBTransaction = 0;
        }

        /// <summary>
        /// Only the group that moved the flag from 0 to 1 owns the transaction, and
        /// isCmdGrpExecuteInTrasaction records that, so only the owner commits or rolls back.
        /// Example: an outer group opens the transaction and an inner child group sees 1, so it
        /// runs without its own BEGIN. A failure inside the inner group then propagates up, and the
        /// outer group issues the single ROLLBACK.
        /// </summary>
        public override void Execute()
        {
            _status = UndoCommandStatus.Executing;
            bool isCmdGrpExecuteInTrasaction = false;
            if (_dataTables != null)
            {
                if (inDBTransaction == 0)
                {
                    inDBTransaction = 1;
                    _dataTables.DataSource.ExecuteSqlNonQuery("BEGIN TRANSACTION;");
                    isCmdGrpExecuteInTrasaction = true;
                }
            }
            try
            {
                foreach (var command in _commandList)
                {
                    _currentCommand = command;
                    command.Execute();
                    // Stops at the first failed command. The exception rolls back a transaction this
                    // group opened and clears the flag; CurrentCommand points at the failing command.
                    if (command.Status != UndoCommandStatus.Success)
                    {
                        string msg = string.Format(Resources.Command_group_failed, command.GetType().FullName);
                        ErrorMessages.Add(msg);
                        throw new Exception(msg);
                    }
                }
            }
            catch
            {
                // The flag is cleared before ROLLBACK is sent, so later groups can open a new
                // transaction even if the rollback statement itself throws.
                if (isCmdGrpExecuteInTrasaction)
                {
                    inDBTransaction = 0;
                    _dataTables.DataSource.ExecuteSqlNonQuery("ROLLBACK;");
                }
                throw;
            }
            _currentCommand = null;
            if (_dataTables != null)
            {
                if (isCmdGrpExecuteInTrasaction)
                {
                    // COMMIT is sent before the flag is cleared; if it throws, the flag stays 1
                    // and the status stays Executing.
                    _dataTables.DataSource.ExecuteSqlNonQuery("COMMIT;");
                    inDBTransaction = 0;
                }
            }
            
            _status = UndoCommandStatus.Success;
        }

        /// <summary>
        /// Follows the same transaction ownership rules as Execute. It undoes a reversed copy of
        /// the children so the last executed change is reverted first, and it expects each child to
        /// report UndoSuccess.
        /// </summary>
        public override void Undo()
        {
            var undoCommandList = new List<ICommand>(_commandList);
            undoCommandList.Reverse();
            bool isCmdGrpUndoInTrasaction = false;
            if (_dataTables != null)
            {
                if (inDBTransaction == 0)
                {
                    inDBTransaction = 1;
                    _dataTables.DataSource.ExecuteSqlNonQuery("BEGIN TRANSACTION;");
                    isCmdGrpUndoInTrasaction = true;
                }
            }
            try
            {
                foreach (var command in undoCommandList)
                {
                    _currentCommand = command;
                    command.Undo();
                    if (command.Status != UndoCommandStatus.UndoSuccess)
                    {
                        string msg = String.Format("Command {0} in command group undo failed.",
                                                   command.GetType().FullName);
                        ErrorMessages.Add(msg);
                        throw new Exception(msg);
                    }
                }
            }
            catch
            {
                if (isCmdGrpUndoInTrasaction)
                {
                    inDBTransaction = 0;
                    _dataTables.DataSource.ExecuteSqlNonQuery("ROLLBACK;");
                }
                throw;
            }
            _currentCommand = null;
            if (_dataTables != null)
            {
                if (isCmdGrpUndoInTrasaction)
                {
                    _dataTables.DataSource.ExecuteSqlNonQuery("COMMIT;");
                    inDBTransaction = 0;
                }
            }

            _status = UndoCommandStatus.UndoSuccess;
        }

        #region Implementation of IDBCommand

        public Dictionary<string, List<string>> ValidationTableMuids
        {
            get
            {
                // Returns null unless the group last finished with Success or UndoSuccess; after
                // an undo the children are read in reverse order.
                if (Status != UndoCommandStatus.UndoSuccess && Status != UndoCommandStatus.Success) return null;
                var localCommandList = new List<ICommand>(_commandList);
                if (Status == UndoCommandStatus.UndoSuccess)
                {
                    localCommandList.Reverse();
                }
                Dictionary<string, List<string>> muids = new Dictionary<string, List<string>>();

                // Per-table sets remove muids repeated across children. Example: if two children
                // report table T with [a, b] and [b, c], the result for T holds a, b and c once
                // each.
                Dictionary<string, HashSet<string>> tempMuids = new Dictionary<string, HashSet<string>>();
                foreach (ICommand command in localCommandList)
                {
                    IDBCommand dbCommand = command as IDBCommand;
                    // Reading stops at the first child that is not an IDBCommand. Children after
                    // it contribute nothing, while those before it are still merged into the
                    // result.
                    if (dbCommand == null) break;
                    Dictionary<string, List<string>> dbCommandMuids = dbCommand.ValidationTableMuids;
                    if (dbCommandMuids != null)
                    {
                        foreach (var pair in dbCommandMuids)
                        {
                            if (tempMuids.ContainsKey(pair.Key))
                            {
                                foreach (string muid in pair.Value)
                                {
                                    tempMuids[pair.Key].Add(muid);
                                }
                                continue;
                            }
                            tempMuids.Add(pair.Key, new HashSet<string>(pair.Value));
                        }
                    }
                }
                foreach (var keyValuePair in tempMuids)
                {
                    muids.Add(keyValuePair.Key, keyValuePair.Value.ToList());
                }
                return muids;
            }
        }

        public Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Besides the status check, this also returns null when the group has no
                // container.
                if ((Status != UndoCommandStatus.UndoSuccess && Status != UndoCommandStatus.Success) || _dataTables == null) return null;
                var localCommandList = new List<ICommand>(_commandList);
                if (Status == UndoCommandStatus.UndoSuccess)
                {
                    localCommandList.Reverse();
                }
                Dictionary<string, List<CommandResultInfo>> muids = new Dictionary<string, List<CommandResultInfo>>();

                foreach (ICommand command in localCommandList)
                {
                    IDBCommand dbCommand = command as IDBCommand;
                    // Stops at the first child that is not an IDBCommand and returns what has been
                    // merged so far.
                    if (dbCommand == null) return muids;
                    Dictionary<string, List<CommandResultInfo>> dbCommandMuids = dbCommand.TableActionMuids;
                    if (dbCommandMuids != null)
                    {
                        foreach (var pair in dbCommandMuids)
                        {
                            // Entries here are not de-duplicated: lists for the same table are
                            // concatenated. The first child's list for a table is stored by
                            // reference, so later AddRange calls append into that child's own list
                            // object.
                            if (muids.ContainsKey(pair.Key))
                            {
                                muids[pair.Key].AddRange(pair.Value);
                            }
                            else
                            {
                                muids.Add(pair.Key, pair.Value);
                            }
                        }
                    }
                }
                return muids;
            }
        }

        #endregion
    }
}
