using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.EventArgs
{
    /// <summary>
    /// Sent after a database command ran, was undone or redone: per table, the changes it made.
    /// </summary>
    public class DbCmdEventArgs : System.EventArgs
    {
        public DbCmdEventArgs(Dictionary<string, List<CommandResultInfo>> tableActionMuids)
        {
            TableActionMuids = tableActionMuids;
        }

        public Dictionary<string, List<CommandResultInfo>> TableActionMuids { get; private set; }
    }
}
