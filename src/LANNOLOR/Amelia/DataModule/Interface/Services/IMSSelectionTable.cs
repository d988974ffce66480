using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The selection table (m_Selection): named lists of elements of several tables.
    /// </summary>
    public interface IMSSelectionTable : IMUTable
    {
        /// <summary>
        /// The tables whose elements a selection holds.
        /// </summary>
        List<string> GetTablesInSelection(string selectionID);

        /// <summary>
        /// Follows a renamed element of a table in every selection.
        /// </summary>
        void UpdateMuid(string oldID, string newID, string tableName);
    }
}
