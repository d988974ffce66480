using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Interface.EventArgs
{
    /// <summary>
    /// The rows of one table validated again after a command, each MUID with whether it is now
    /// valid.
    /// </summary>
    public class TableValidationInfo
    {
        public TableValidationInfo(IMUTable table, List<KeyValuePair<string, bool>> validationResults)
        {
            Table = table;
            ValidationResults = validationResults;
        }

        public IMUTable Table { get; private set; }

        public List<KeyValuePair<string, bool>> ValidationResults { get; private set; }
    }
}
