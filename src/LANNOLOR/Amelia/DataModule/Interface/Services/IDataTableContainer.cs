using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.DataModule.Services.DataSource;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The module's table service: the model tables over the current data source.
    /// </summary>
    public interface IDataTableContainer
    {
        /// <summary>
        /// A table of the active model by name; null for a name outside it.
        /// </summary>
        IMUTable this[string tableName] { get; }

        IDataSource DataSource { get; set; }

        BaseDataSource DataSourceBase { get; }

        IEnumerable<IMUTable> AllModelTables { get; }

        IEnumerable<IMUTable> ActiveModelTables { get; }

        bool HaveLicense { get; }

        bool RequestLicense { get; }

        /// <summary>
        /// A table of either model by name.
        /// </summary>
        IMUTable GetTable(string tableName);

        void SetActiveModel(MUModelOption activeModel, bool fireModelChange = false);

        List<IMUTable> GetTableHasValidationErrors();

        void AsyncValidateDataTables(IEnumerable<IMUTable> tablesToValidate = null, bool showWait = false);

        bool CanSaveProject(out string msg);

        IScenarioDifferenceData AlternativeDifferences(string alternativeGroupName, string alternativeId1, string alternativeId2);

        IScenarioDifferenceData ScenarioDifferences(string scenarioId1, string scenarioId2);
    }
}
