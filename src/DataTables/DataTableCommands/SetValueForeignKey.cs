/*
 * Changes a foreign key string cell using SetValueString's execute, undo and backup logic
 * unchanged. Only the change report differs: it tags the change DbAction.ChangeForeignKey with the
 * new value instead of Update.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "SetValueForeignKey")]
    public class SetValueForeignKey : SetValueString
    {
        #region Constructors

        public SetValueForeignKey(IMUTable table, string MUID, string column, string newValue)
            : base(table, MUID, column, newValue)
        {
        }
        #endregion

        #region Overrides
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Null until the last execute or undo has succeeded; the single entry sits under
                // this table and keeps newValue even after an undo.
                if (Status != UndoCommandStatus.UndoSuccessful && Status != UndoCommandStatus.ExecuteSuccessful)
                {
                    return null;
                }
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                                      {
                                          { _table.TableName, new List<CommandResultInfo>() {new CommandResultInfo(DbAction.ChangeForeignKey, _MUID, _column, newValue)} }
                                      };
                return muidsDictionary;
            }
        }
        #endregion
    }
}
