using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A command that changes model tables; it reports what it changed so the editors and the
    /// validation can follow.
    /// </summary>
    public interface IDBCommand : ICommand
    {
        IDataTableContainer DataTables { get; set; }

        /// <summary>
        /// Per table, the rows changed by the last Execute or Undo.
        /// </summary>
        Dictionary<string, List<CommandResultInfo>> TableActionMuids { get; }

        /// <summary>
        /// Per table, further rows to validate again; null when there are none.
        /// </summary>
        Dictionary<string, List<string>> ValidationTableMuids { get; }

        /// <summary>
        /// Attaches the table again after the command was read back from the stored history.
        /// </summary>
        void SetTableFromTableName();
    }
}
