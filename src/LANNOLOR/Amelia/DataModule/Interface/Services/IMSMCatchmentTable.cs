using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The catchment table (msm_Catchment).
    /// </summary>
    public interface IMSMCatchmentTable : IMUPolygonBasedTable
    {
        /// <summary>
        /// The connection lines of a catchment.
        /// </summary>
        List<string> GetConnectionIDsFromPolygonBasedID(string polyBasedMuid);
    }
}
