using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The status-code table (m_StatusCode): named codes per status-code type.
    /// </summary>
    public interface IMStatusCode : IMUTable
    {
        /// <summary>
        /// The code of a name within a status-code type, or null.
        /// </summary>
        int? GetStatusCodeFromName(int statusCodeType, string statusCodeName, bool useStatusCodeCache = false);

        /// <summary>
        /// The codes and names of a status-code type.
        /// </summary>
        SortedList<int, string> GetStatusCodesByType(StatusCodeTypeEnum type, bool useStatusCodeCache = false);
    }
}
