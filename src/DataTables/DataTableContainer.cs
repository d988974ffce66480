/*
 * Holds one instance of every model table, keyed by table name in four dictionaries, and hands
 * them out according to the data source's active model. MikeCore sees the msm, ms and m groups,
 * and MikeWD sees the mw and m groups (plus ms on direct lookup). After each command the undo/redo
 * manager executes, undoes or redoes, the container revalidates the touched rows and publishes the
 * results through WorkItem event topics. It also wraps database transactions, runs whole-table
 * validation on a background task guarded by an atomic flag, and fills scenario-difference rows
 * with table data. The undo manager reaches the data source's scenario manager whichever of the
 * two is injected last, while WorkItem is passed on only when the data source is assigned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LANNOLOR.Amelia.DataModule.BusinessObjects;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.CSScenarioMangement;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using LANNOLOR.Amelia.DataModule.Interface.Services.ModelSettings;
using LANNOLOR.Amelia.DataModule.Services.ModelSettings;
using LANNOLOR.Amelia.DataModule.Interface;
using LANNOLOR.Flooding.Interface.DataModule;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Registered as the IDataTableContainer service and created the first time it is requested;
    /// the ServiceDependency properties below are injected by the CompositeUI container.
    /// </summary>
    [Service(typeof(IDataTableContainer), AddOnDemand = true)]
    public class DataTableContainer : IDataTableContainer
    {
        public enum eDataTableType { Document }

        /// <summary>
        /// Reused by every UI sync to time it; it is restarted at the start of each sync, so it
        /// holds only the latest measurement.
        /// </summary>
        private readonly Stopwatch _stopwatch;

        /// <summary>
        /// Row-count threshold for bulk validation. When more than this many MUIDs are revalidated
        /// in one table, the table is prepared before the row loop and cleaned up after it: 501
        /// rows take that path, 500 do not.
        /// </summary>
        private const int ManyValidationMax = 500;

        /// <summary>
        /// The four groups are fixed at construction, and nothing here adds or removes tables. msm
        /// holds 48 tables used only by MikeCore, ms holds 12 reachable from both lookups, mw holds
        /// 14 used only by MikeWD, and m holds 9 shared by both models. A duplicate key in a
        /// collection initializer throws, so these counts hold once the constructor returns.
        /// </summary>
        private readonly Dictionary<string, IMUTable> _msmTables; // for retrive table only
        private readonly Dictionary<string, IMUTable> _msTables; // for retrive table only
        private readonly Dictionary<string, IMUTable> _mwTables; // for retrive table only
        private readonly Dictionary<string, IMUTable> _mTables; // for retrive table only
        /// <summary>
        /// Set only through the DataSource setter. ActiveModel, transactions, license checks and
        /// default-record creation all read it, so it must be assigned before those are used.
        /// </summary>
        private BaseDataSource _dataSource;
        private WorkItem _workItem;
        private ILogService _logService;
        private IAmlUndoRedoManager _undoRedoManager;

        /// <summary>
        /// Stored on the data source rather than here, so replacing the data source also changes
        /// the active model. With no data source it reads InvalidModel, under which the indexer and
        /// the model-filtered lists return null or empty.
        /// </summary>
        public MUModelOption ActiveModel
        {
            get
            {
                if (_dataSource != null)
                    return _dataSource.ActiveModel;
                return MUModelOption.InvalidModel;
            }
            // Private, so outside code goes through SetActiveModel, which adds the editor-disposal
            // and model-change notifications.
            private set
            {
                if (_dataSource == null)
                    throw new Exception(
                        "Data source hasn't been set before setting ActiveModel in Data table container.");

                _dataSource.ActiveModel = value; 
            }
        }

        /// <summary>
        /// No-op when the model is unchanged, so no events fire. Otherwise the model is stored
        /// first, then all created editors are told to dispose through a global event. The
        /// ActiveModelChanged topic is raised with the new model only when fireModelChange is true.
        /// Without a WorkItem the model still changes, but nothing is published.
        /// </summary>
        public void SetActiveModel(MUModelOption activeModel, bool fireModelChange = false)
        {
            if (ActiveModel == activeModel)
                return;

            // The ActiveModel setter throws when no data source is set, so this method requires
            // one.
            ActiveModel = activeModel;
            if (WorkItem == null)
                return;

            try
            { 
                WorkItem.EventTopics["DisposeAllCreatedEditors"].Fire(this, new System.EventArgs(),
                    null, PublicationScope.Global);

                if (fireModelChange)
                    WorkItem.EventTopics["topic://Shell/ActiveModelChanged"]
                        .Fire(this, new DataEventArgs<MUModelOption>(ActiveModel), null, PublicationScope.Global);
            }
            catch (EventTopicException ex)
            {
                // The event broker wraps subscriber failures in EventTopicException. The first
                // inner exception is rethrown so callers see the subscriber's own exception type,
                // and the wrapper itself is rethrown only when it carries none.
                if (ex.Exceptions.Count > 0)
                    throw ex.Exceptions[0];
                throw;
            }
        }

        /// <summary>
        /// Each table is created once with DataTables pointing back at this container. The
        /// instances live as long as the container and are not recreated on a model switch;
        /// switching only changes which groups the model-filtered members return.
        /// </summary>
        public DataTableContainer()
        {
            _mTables = new Dictionary<string, IMUTable>
            {
                {MUName.m_Configuration, new MConfigurationTable {DataTables = this}},
                {MUName.m_Status, new MStatusTable {DataTables = this}},
                {MUName.m_Selection, new MSelectionTable {DataTables = this}},
                {MUName.m_Measurement, new MMeasurementTable {DataTables = this}},
                {MUName.m_Station, new MStationTable {DataTables = this}},
                {MUName.m_StationCon, new MStationConnectTable {DataTables = this}},
                {MUName.m_Media, new MMediaTable {DataTables = this}},
                {MUName.m_Bookmark, new MBookmarkTable {DataTables = this}},
                {MUName.m_StatusCode, new MStatusCode {DataTables = this}}
            };

            _msTables = new Dictionary<string, IMUTable>
            {
                {MUName.ms_Tab, new MsTabTable {DataTables = this}},
                {MUName.ms_TabD, new MsTabDTable {DataTables = this}},
                {MUName.ms_CRS, new MsCrsTable {DataTables = this}},
                {MUName.ms_CRSD, new MsCrsDTable {DataTables = this}},
                {MUName.ms_ProcessedCRSD, new MsProcessedCrsDTable {DataTables = this}},
                {MUName.ms_Material, new MsMaterialTable {DataTables = this}},
                {MUName.ms_DPProfile, new MsDpProfileTable {DataTables = this}},
                {MUName.ms_DPProfileD, new MsDpProfileDTable {DataTables = this}},
                {MUName.ms_DPPattern, new MsDpPatternTable {DataTables = this}},
                {MUName.ms_DPPatternD, new MsDpPatternDTable {DataTables = this}},
                {MUName.ms_DPSpecDay, new MsDpSpecDayTable {DataTables = this}},
                {MUName.ms_DPSchedule, new MsDpScheduleTable {DataTables = this}}
            };

            _msmTables = new Dictionary<string, IMUTable>
            {
                {MUName.msm_Node, new MsmNodeTable {DataTables = this}},
                {MUName.msm_Link, new MsmLinkTable {DataTables = this}},
                {MUName.msm_Catchment, new MsmCatchmentTable {DataTables = this}},
                {MUName.msm_CatchCon, new MsmCatchConTable {DataTables = this}},
                {MUName.msm_Weir, new MsmWeirTable {DataTables = this}},
                {MUName.msm_Valve, new MsmValveTable {DataTables = this}},
                {MUName.msm_CurbInlet, new MsmCurbInlet {DataTables = this}},
                {MUName.msm_Pump, new MsmPumpTable {DataTables = this}},
                {MUName.msm_Orifice, new MsmOrificeTable {DataTables = this}},
                {MUName.msm_BBoundary, new MsmBBoundaryTable {DataTables = this}},
                {MUName.msm_WQBoundaryProperties, new MsmWQBoundaryPropertiesTable {DataTables = this}},
                {MUName.msm_LossPar, new MsmLossParTable {DataTables = this}},
                {MUName.msm_HParA, new MsmHParATable {DataTables = this}},
                {MUName.msm_HParB, new MsmHParBTable {DataTables = this}},
                {MUName.msm_HParC, new MsmHParCTable {DataTables = this}},
                {MUName.msm_HParRDII, new MsmHParRdiiTable {DataTables = this}},
                {MUName.msm_RTC, new MsmRTCTable {DataTables = this}},
                {MUName.msm_RTCSensor, new MsmRTCSensorTable {DataTables = this}},
                {MUName.msm_RTCRule, new MsmRTCRuleTable {DataTables = this}},
                {MUName.msm_RTCPID, new MsmRTCPIDTable {DataTables = this}},
                {MUName.msm_LoadPoint, new MsmLoadPointTable {DataTables = this}},
                {MUName.msm_LoadPointConnection, new MsmLoadPointConnTable {DataTables = this}},
                {MUName.msm_RRProject, new MsmRRProjectTable {DataTables = this}},
                {MUName.msm_HDProject, new MsmHDProjectTable {DataTables = this}},
                {MUName.msm_RS, new MsmRSTable {DataTables = this}},
                {MUName.msm_ADDispersionLocal, new MsmADDispersionLocal {DataTables = this}},
                {MUName.msm_ADDispersion, new MsmADDispersion {DataTables = this}},
                {MUName.msm_ADComponentIni, new MsmADComponentIni {DataTables = this}},
                {MUName.msm_ADComponent, new MsmADComponent {DataTables = this}},
                {MUName.msm_LTSRunM, new MsmLTSRunM {DataTables = this}},
                {MUName.msm_LTSRunS, new MsmLTSRunS {DataTables = this}},
                {MUName.msm_LTSJobStart, new MsmLTSJobStart {DataTables = this}},
                {MUName.msm_LTSJobStop, new MsmLTSJobStop {DataTables = this}},
                {MUName.msm_LTSInit, new MsmLTSInit {DataTables = this}},
                {MUName.msm_LTSInito, new MsmLTSInitO {DataTables = this}},
                {MUName.msm_LTSResult, new MsmLTSResult {DataTables = this}},
                {MUName.msm_LTSResultLocal, new MsmLTSResultLocal() {DataTables = this}},
                {MUName.msm_LIDusage, new MsmLIDUsage() {DataTables = this}},
                {MUName.msm_LIDcontrol, new MsmLIDControl() {DataTables = this}},
                {MUName.msm_ResultSelectionQuantity, new MsmResultSelectionQuantity() {DataTables = this}},
                {MUName.msm_ECOLABCoeff, new MsmECOLABCoeff() {DataTables = this}},
                {MUName.msm_ECOLABForcing, new MsmECOLABForcing() {DataTables = this}},
                {MUName.msm_ECOLABComponent, new MsmECOLABComponent() {DataTables = this}},
                {MUName.msm_ECOLABTemplate, new MsmECOLABTemplate {DataTables = this}},
                {MUName.msm_SWQPollutant, new MsmSWQPollutantTable {DataTables = this}},
                {MUName.msm_HtmlSummary, new MsmHtmlSummaryTable {DataTables = this}},
                {MUName.msm_OnGrade, new MsmOnGradeTable {DataTables = this}},
                {MUName.msm_OnGradeD, new MsmOnGradeDTable {DataTables = this}}
            };

            _mwTables = new Dictionary<string, IMUTable>
            {
                {MUName.mw_Junction, new MwJunctionTable {DataTables = this}},
                {MUName.mw_MDemand, new MwMDemandTable {DataTables = this}},
                {MUName.mw_Pipe, new MwPipeTable {DataTables = this}},
                {MUName.mw_Pump, new MwPumpTable {DataTables = this}},
                {MUName.mw_Valve, new MwValveTable {DataTables = this}},
                {MUName.mw_Tank, new MwTankTable {DataTables = this}},
                {MUName.mw_Control, new MwControlTable {DataTables = this}},
                {MUName.mw_DemAlloc, new MwDemAllocTable {DataTables = this}},
                {MUName.mw_DemAllocConn, new MwDemAllocConnTable {DataTables = this}},
                {MUName.mw_PumpStation, new MwPumpStationTable {DataTables = this}},
                {MUName.mw_PumpStationConn, new MwPumpStationConnTable {DataTables = this}},
                {MUName.mw_ppattern, new MwPPatternTable { DataTables = this }},
                {MUName.mw_ppatternd, new MwPPatternDTable { DataTables = this }},
                {MUName.mw_specday, new MwSpecDay { DataTables = this }}
            };

            _stopwatch = new Stopwatch();
        }

        #region ***Services***

        /// <summary>
        /// Injected by CompositeUI. Assigning it does not reach the scenario manager, which
        /// receives WorkItem only in the DataSource setter, so it must be injected before the data
        /// source is assigned.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            get => _workItem;
            set => _workItem = value;
        }

        [ServiceDependency]
        public ILogService LogService
        {
            get => _logService;
            set => _logService = value;
        }

        [ServiceDependency]
        public IAmlUndoRedoManager UndoRedoManager
        {
            get => _undoRedoManager;
            // The equality check prevents subscribing the same handlers twice when the same
            // manager is injected again. The manager gets a back-reference, and its execute, undo
            // and redo notifications all lead into _SyncDbTableToUI. If a data source with a
            // scenario manager is already present, the manager is passed on, which covers the case
            // where the data source was assigned first.
            set
            {
                if (_undoRedoManager == value) return;
                _undoRedoManager = value;
                _undoRedoManager.DataTables = this;
                // these two events for previewing scenario - will trigger sync database to UI
                _undoRedoManager.AfterExeCmd += OnAfterCmdExecute;
                _undoRedoManager.AfterRedo += OnAfterUndoRedo;
                _undoRedoManager.AfterUndo += OnAfterUndoRedo;
                if (_dataSource?.ScenarioManager != null)
                    ((ScenarioManager) _dataSource.ScenarioManager).UndoManager = _undoRedoManager;
            }
        }

        #endregion

        /// <summary>
        /// Without an undo manager the transaction is a raw SQL statement on the data source and
        /// nothing is recorded for undo. With one, the manager opens the transaction, so the
        /// changes made in between are grouped into the command it returns at EndTransaction.
        /// </summary>
        public void BeginTransaction()
        {
            if (_undoRedoManager == null)
            {
                _dataSource.ExecuteSqlNonQuery("BEGIN TRANSACTION;", null);
            }
            else
            {
                _undoRedoManager.BeginTransaction(this);
            }
        }

        /// <summary>
        /// Must pair with BeginTransaction, and it takes the same branch only if the undo manager
        /// did not change in between. Raw-SQL mode commits and returns null; otherwise it returns
        /// the undo manager's command. Callers must therefore allow a null result.
        /// </summary>
        public ICommand EndTransaction()
        {
            if (_undoRedoManager == null)
            {
                _dataSource.ExecuteSqlNonQuery("COMMIT;", null);
                return null;
            }
            return _undoRedoManager.EndTransaction();
        }

        /// <summary>
        /// Lookup order is msm, ms, then m, and the first group holding the name wins. Null, empty
        /// or unknown names give null. The scenario-difference code uses this directly, regardless
        /// of the active model.
        /// </summary>
        public IMUTable GetCSTable(string tableName)
        {
            if (!string.IsNullOrEmpty(tableName))
            {
                if (_msmTables.ContainsKey(tableName))
                    return _msmTables[tableName];
                if (_msTables.ContainsKey(tableName))
                    return _msTables[tableName];
                if (_mTables.ContainsKey(tableName))
                    return _mTables[tableName];
            }
            return null;
        }

        /// <summary>
        /// Lookup order is mw, m, then ms. msm tables are never returned here, so asking for
        /// MUName.msm_Node gives null.
        /// </summary>
        public IMUTable GetWDTable(string tableName)
        {
            if (!string.IsNullOrEmpty(tableName))
            {
                if (_mwTables.ContainsKey(tableName))
                    return _mwTables[tableName];
                if (_mTables.ContainsKey(tableName))
                    return _mTables[tableName];
                if (_msTables.ContainsKey(tableName))
                    return _msTables[tableName];
            }
            return null;
        }

        /// <summary>
        /// Searches all four groups regardless of model, in the order msm, ms, mw, m.
        /// </summary>
        public IMUTable GetTable(string tableName)
        {
            if (!string.IsNullOrEmpty(tableName))
            {
                if (_msmTables.ContainsKey(tableName))
                    return _msmTables[tableName];
                if (_msTables.ContainsKey(tableName))
                    return _msTables[tableName];
                if (_mwTables.ContainsKey(tableName))
                    return _mwTables[tableName];
                if (_mTables.ContainsKey(tableName))
                    return _mTables[tableName];
            }
            return null;
        }

        /// <summary>
        /// Routes by ActiveModel: MikeCore goes to GetCSTable and MikeWD to GetWDTable. Any other
        /// value, including InvalidModel when no data source is set, yields null.
        /// UpdateTableValidationInfo resolves command tables through this indexer, so their names
        /// must belong to the active model's groups.
        /// </summary>
        public IMUTable this[string tableName]
        {
            get
            {
                if (string.IsNullOrEmpty(tableName))
                    return null;
                switch (ActiveModel)
                {
                    case MUModelOption.MikeCore:
                        return GetCSTable(tableName);
                    case MUModelOption.MikeWD:
                        return GetWDTable(tableName);
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// A table qualifies when its ValidationInfo holds at least one entry, which is keyed by
        /// MUID. Result order follows the groups (msm, ms, m for MikeCore; mw, m for MikeWD) and
        /// dictionary order within each. Any other model returns an empty list.
        /// </summary>
        public List<IMUTable> GetTableHasValidationErrors()
        {
            List<IMUTable> retVal = new List<IMUTable>();

            MUModelOption activeModel = ActiveModel;
            switch (activeModel)
            {
                case MUModelOption.MikeCore:
                    foreach (KeyValuePair<string, IMUTable> kvp in _msmTables)
                    {
                        if (kvp.Value.ValidationInfo.Count > 0)
                        {
                            retVal.Add(kvp.Value);
                        }
                    }

                    foreach (KeyValuePair<string, IMUTable> kvp in _msTables)
                    {
                        if (kvp.Value.ValidationInfo.Count > 0)
                        {
                            retVal.Add(kvp.Value);
                        }
                    }

                    foreach (KeyValuePair<string, IMUTable> kvp in _mTables)
                    {
                        if (kvp.Value.ValidationInfo.Count > 0)
                        {
                            retVal.Add(kvp.Value);
                        }
                    }
                    break;
                case MUModelOption.MikeWD:
                    foreach (KeyValuePair<string, IMUTable> kvp in _mwTables)
                    {
                        if (kvp.Value.ValidationInfo.Count > 0)
                        {
                            retVal.Add(kvp.Value);
                        }
                    }

                    foreach (KeyValuePair<string, IMUTable> kvp in _mTables)
                    {
                        if (kvp.Value.ValidationInfo.Count > 0)
                        {
                            retVal.Add(kvp.Value);
                        }
                    }

                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Builds a fresh list on each read. Capacity is preset from the group counts: 9 + 48 + 12
        /// = 69 for MikeCore and 9 + 14 = 23 for MikeWD. ms tables are left out for MikeWD even
        /// though GetWDTable can return them. Any other model gives an empty list. The m group
        /// comes first here, unlike in GetTableHasValidationErrors.
        /// </summary>
        public IEnumerable<IMUTable> ActiveModelTables
        {
            get
            {
                var res = new List<IMUTable>();
                switch (ActiveModel)
                {
                    case MUModelOption.MikeCore:
                        res.Capacity = _mTables.Count + _msmTables.Count + _msTables.Count;
                        res.AddRange(_mTables.Values);
                        res.AddRange(_msmTables.Values);
                        res.AddRange(_msTables.Values);
                        break;
                    case MUModelOption.MikeWD:
                        res.Capacity = _mTables.Count + _mwTables.Count;
                        res.AddRange(_mTables.Values);
                        res.AddRange(_mwTables.Values);
                        break;
                }

                return res;
            }
        }

        /// <summary>
        /// Every table of every group, 9 + 12 + 48 + 14 = 83 in total, independent of the active
        /// model.
        /// </summary>
        public IEnumerable<IMUTable> AllModelTables
        {
            get
            {
                var res = new List<IMUTable>()
                {
                    Capacity = _mTables.Count + _msmTables.Count + _msTables.Count
                               + _mwTables.Count
                };
                res.AddRange(_mTables.Values);
                res.AddRange(_msTables.Values);
                res.AddRange(_msmTables.Values);
                res.AddRange(_mwTables.Values);
                return res;
            }
        }

        /// <summary>
        /// Concrete view of the same object that DataSource returns.
        /// </summary>
        public BaseDataSource DataSourceBase => _dataSource;

        public IDataSource DataSource
        {
            get { return _dataSource; }
            set
            {
                // The value must be a BaseDataSource; any other IDataSource implementation makes
                // this cast throw InvalidCastException.
                _dataSource = (BaseDataSource) value;
                // The scenario manager receives the current WorkItem and undo manager. An undo
                // manager injected later is passed on by its own setter, but a later WorkItem is
                // not.
                if (_dataSource.ScenarioManager != null)
                {
                    ((ScenarioManager) _dataSource.ScenarioManager).WorkItem = WorkItem;
                    ((ScenarioManager) _dataSource.ScenarioManager).UndoManager = UndoRedoManager;
                }
                // ActiveModel now reads the new data source's model. Cached user-defined field
                // lists are cleared only for that model's tables, so none from the previous data
                // source remain on them; tables of the other model keep theirs.
                switch (ActiveModel)
                {
                    case MUModelOption.MikeCore:
                        foreach (KeyValuePair<string, IMUTable> kvp in _msmTables)
                        {
                            kvp.Value.UserDefinedDBfields = null;
                        }
                        foreach (KeyValuePair<string, IMUTable> kvp in _msTables)
                        {
                            kvp.Value.UserDefinedDBfields = null;
                        }
                        foreach (KeyValuePair<string, IMUTable> kvp in _mTables)
                        {
                            kvp.Value.UserDefinedDBfields = null;
                        }

                        break;
                    case MUModelOption.MikeWD:
                        foreach (KeyValuePair<string, IMUTable> kvp in _mTables)
                        {
                            kvp.Value.UserDefinedDBfields = null;
                        }
                        foreach (KeyValuePair<string, IMUTable> kvp in _mwTables)
                        {
                            kvp.Value.UserDefinedDBfields = null;
                        }
                        
                        break;
                }
            }
        }

        /// <summary>
        /// A null delegate means no license callback was supplied and counts as no license;
        /// otherwise the callback's result is returned.
        /// </summary>
        public bool HaveLicense => _dataSource.HaveLic == null ? false : _dataSource.HaveLic();

        public bool RequestLicense =>
            _dataSource.RequestLic == null ? false : _dataSource.RequestLic();

        /// <summary>
        /// msg is always assigned: it is null with a false result when there is no license manager,
        /// otherwise it holds whatever the license manager writes.
        /// </summary>
        public bool CanSaveProject(out string msg)
        {
            msg = null;
            if (_dataSource.LicenseManager == null)
                return false;
            return _dataSource.LicenseManager.CanSaveDocument(out msg);
        }

        /// <summary>
        /// Seeds default records in every table of all four groups, whatever the active model,
        /// inside one transaction. The transaction is opened with raw SQL rather than through the
        /// undo manager.
        /// </summary>
        public void CreateDefaultRecords()
        {
            _dataSource.ExecuteSqlNonQuery("BEGIN TRANSACTION;", null);

            foreach (KeyValuePair<string, IMUTable> kvp in _msmTables)
            {
                kvp.Value.CreateDefaultRecords();
            }

            foreach (KeyValuePair<string, IMUTable> kvp in _msTables)
            {
                kvp.Value.CreateDefaultRecords();
            }

            foreach (KeyValuePair<string, IMUTable> kvp in _mTables)
            {
                kvp.Value.CreateDefaultRecords();
            }

            foreach (KeyValuePair<string, IMUTable> kvp in _mwTables)
            {
                kvp.Value.CreateDefaultRecords();
            }

            _dataSource.ExecuteSqlNonQuery("COMMIT;", null);
        }

        /// <summary>
        /// Mutates the command's own CommandResultInfo objects in place. After an undo, a row the
        /// command inserted is gone, so its Insert is relabelled Delete, and a deleted row is back,
        /// so Delete becomes Insert. Update and UpdateMuid are left unchanged. Because the objects
        /// belong to the command, the flipped actions stay on it afterwards.
        /// </summary>
        private void InterpretUndoAction(Dictionary<string, List<CommandResultInfo>> tableActionMuids)
        {
            foreach (KeyValuePair<string, List<CommandResultInfo>> kvp in tableActionMuids)
            {
                var revturnInfos = kvp.Value;
                foreach (CommandResultInfo cmdInfo in revturnInfos)
                {
                    switch (cmdInfo.Action)
                    {
                        case DbAction.Insert:
                            cmdInfo.Action = DbAction.Delete;
                            break;
                        case DbAction.Delete:
                            cmdInfo.Action = DbAction.Insert;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Both handlers forward to the same sync. A command that is not an IDBCommand becomes null
        /// through the as-cast and is ignored there.
        /// </summary>
        private void OnAfterUndoRedo(object sender, EventArgs<CmdExeInfo> args)
        {
            var command = args.Data.Command as IDBCommand;
            _SyncDbTableToUI(command, args.Data.Sender, args.Data.Notifying);
        }

        private void OnAfterCmdExecute(object sender, EventArgs<CmdExeInfo> args)
        {
            var command = args.Data.Command as IDBCommand;
            _SyncDbTableToUI(command, args.Data.Sender, args.Data.Notifying);
        }

        /// <summary>
        /// Runs only when the notification asks for it and a WorkItem exists. The steps are fixed:
        /// actions are flipped for undone commands, rows are revalidated, editors get
        /// DbTableSynchronizing with the original sender, and then DataTablesValidationUpdated
        /// carries the per-table results. For example, undoing a command that inserted row A turns
        /// A's Insert into Delete, so A's validation entry is removed and A is reported as valid.
        /// </summary>
        private void _SyncDbTableToUI(IDBCommand command, object sender = null, bool bNotifying = true)
        {
            if (!bNotifying || WorkItem == null)
                return;

            if (command == null)
                return;

            try
            {
                _stopwatch.Restart();

                var tableActionMuids = command.TableActionMuids;

                // An empty action map returns here after the stopwatch has restarted, so no timing
                // line is logged for it.
                if (tableActionMuids == null || tableActionMuids.Count == 0)
                    return;

                if (command.Status == UndoCommandStatus.Undone)
                    // table view display on undo/redo action.
                {
                    InterpretUndoAction(tableActionMuids);
                }
                // Runs before both events, so subscribers of DbTableSynchronizing already see the
                // tables' updated ValidationInfo.
                var tableValidationInfos =
                    UpdateTableValidationInfo(tableActionMuids, command.ValidationTableMuids);

                // fire event for IM editors
                WorkItem.EventTopics["DbTableSynchronizing"].Fire(sender,
                    new DbCmdEventArgs(tableActionMuids), null, PublicationScope.Global);

                WorkItem.EventTopics["DataTablesValidationUpdated"]
                    .Fire(this,
                        new EventArgs<List<TableValidationInfo>>(tableValidationInfos),
                        null, PublicationScope.Global);
                
                _stopwatch.Stop();
                // Logged at Verbose level with the elapsed milliseconds of the whole sync.
                _logService.AddToView($"Command {command.GetType().Name} UI sync time: {_stopwatch.ElapsedMilliseconds}", TraceEventType.Verbose);
            }
            catch (EventTopicException ex)
            {
                // Same unwrapping as in SetActiveModel. Other exceptions, such as the missing-MUID
                // exception from validation, propagate unchanged to whoever raised the undo/redo
                // event.
                if (ex.Exceptions.Count > 0)
                    throw ex.Exceptions[0];
                throw;
            }
        }

        /// <summary>
        /// Works in two passes. The first walks the command's own actions per table: deletes drop
        /// the row's ValidationInfo and report it valid, inserts and updates collect MUIDs to
        /// revalidate, and UpdateMuid moves an entry between keys. The second revalidates the extra
        /// MUIDs the command lists in its validation map. Each table yields one TableValidationInfo
        /// per pass, so a table present in both maps appears twice in the result.
        /// </summary>
        private List<TableValidationInfo> UpdateTableValidationInfo(Dictionary<string, List<CommandResultInfo>> tableMuids,
            Dictionary<string, List<string>> tableMuidsToValidate)
        {
            List<TableValidationInfo> retVal = new List<TableValidationInfo>();
            foreach (KeyValuePair<string, List<CommandResultInfo>> kvp in tableMuids)
            {
                string cmdTableName = kvp.Key;
                IMUTable table = this[cmdTableName];
                List<CommandResultInfo> cmdInfos = kvp.Value;
                // m_Media actions are skipped entirely, so no TableValidationInfo is produced for
                // that table.
                if (cmdTableName == MUName.m_Media) continue; // skip m_media table
                List<KeyValuePair<string, bool>> validationResults = new List<KeyValuePair<string, bool>>();
                // A set, so a MUID updated several times is validated once. Action order matters.
                // Insert A then Delete A leaves A out of the set and reports it valid once. Delete
                // A then Insert A reports A as valid and then again with its revalidated result.
                HashSet<string> cmdMuids = new HashSet<string>();
                foreach (CommandResultInfo cmdInfo in cmdInfos)
                {
                    switch (cmdInfo.Action)
                    {
                        case DbAction.Delete:
                            if (table.ValidationInfo.ContainsKey(cmdInfo.Muid))
                            {
                                table.ValidationInfo.Remove(cmdInfo.Muid);
                            }
                            cmdMuids.Remove(cmdInfo.Muid);
                            validationResults.Add(new KeyValuePair<string, bool>(cmdInfo.Muid, true));
                            break;
                        case DbAction.Insert:
                        case DbAction.Update:
                            cmdMuids.Add(cmdInfo.Muid);
                            break;
                        case DbAction.UpdateMuid:

                            // The MUID field carries two names separated by ';', read as old then
                            // new. A ValidationInfo entry stored under the new name is moved to
                            // the old name. When there is none, continue moves on to the next
                            // action, because it applies to the foreach, not to the switch.
                            string[] tempString = cmdInfo.Muid.Split(';');
                            string oldMuid = tempString[0];
                            string newMuid = tempString[1];
                            if (!table.ValidationInfo.ContainsKey(newMuid))
                                continue;
                            Dictionary<string, string> temp = table.ValidationInfo[newMuid];
                            table.ValidationInfo.Remove(newMuid);
                            table.ValidationInfo.Add(oldMuid, temp);

                            break;
                    }
                }

                if (cmdMuids.Count > 0)
                {
                    // All collected MUIDs are fetched in one query with an IN clause on MUID,
                    // without unit conversion. If the row count differs from the set size, meaning
                    // some MUID has no row, an exception aborts the whole sync.
                    string whereStat = table.BuildWhereInContent("MUID", cmdMuids.ToList(), false);
                    var res = table.GetWhereWithoutUnitConversion(whereStat, false);
                    if (res.Count() != cmdMuids.Count)
                        throw new Exception("Some of muids to be validated do not exist in table.");
                    // Above ManyValidationMax the table is prepared for bulk validation: 600
                    // inserted rows take that path, 20 do not. Prepare and cleanup bracket only
                    // the row loop.
                    bool manyValidation = cmdMuids.Count > ManyValidationMax;
                    if (manyValidation)
                        ((BaseMuTable)table).PrepareTableForValidation();
                    foreach (IMUData data in res)
                    {
                        // ValidateRow decides validity for one row, and that bool is reported
                        // alongside the row's MUID.
                        bool isValidate = table.ValidateRow(data);
                        validationResults.Add(new KeyValuePair<string, bool>(data.MUID, isValidate));
                    }
                    if (manyValidation)
                        ((BaseMuTable)table).CleanupTableForValidation();
                }

                retVal.Add(new TableValidationInfo(table, validationResults));
            }
            // muids to be validated
            if (tableMuidsToValidate != null)
            {
                // MUIDs in this map are only revalidated, never removed or renamed. The query
                // passes an extra true argument to GetWhereWithoutUnitConversion, unlike the first
                // pass.
                foreach (KeyValuePair<string, List<string>> pair in tableMuidsToValidate)
                {
                    string cmdTableName = pair.Key;
                    IMUTable table = this[cmdTableName];
                    List<string> cmdMuids = pair.Value;
                    List<KeyValuePair<string, bool>> validationResults = new List<KeyValuePair<string, bool>>();
                    List<string> muidsHaveData = new List<string>();
                    // Copies every MUID unchanged, so the input must not repeat a MUID. A repeated
                    // MUID would make the fetched row count smaller than the list and throw below.
                    foreach (string muid in cmdMuids)
                    {
                        muidsHaveData.Add(muid);
                    }
                    if (muidsHaveData.Count > 0)
                    {
                        string whereStat = table.BuildWhereInContent("MUID", muidsHaveData, false);
                        var res = table.GetWhereWithoutUnitConversion(whereStat, false, true);
                        if (res.Count() != muidsHaveData.Count)
                            throw new Exception("Some of muids to be validated do not exist in table.");
                        bool manyValidation = muidsHaveData.Count > ManyValidationMax;
                        if (manyValidation)
                            ((BaseMuTable)table).PrepareTableForValidation();
                        foreach (IMUData data in res)
                        {
                            bool isValidate = table.ValidateRow(data);
                            validationResults.Add(new KeyValuePair<string, bool>(data.MUID, isValidate));
                        }
                        if (manyValidation)
                            ((BaseMuTable)table).CleanupTableForValidation();
                    }
                    retVal.Add(new TableValidationInfo(table, validationResults));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Runs on the UI thread. When the database is changing, the new-MUID counters of the
        /// active model's tables restart.
        /// </summary>
        [EventSubscription("DataBaseChanging", ThreadOption.UserInterface)]
        public void OnDataBaseChanging(object sender, DbChangeEventArgs e)
        {
            ResetContainer();
        }

        /// <summary>
        /// NewMuidCount is set to 1 only on the tables of the model active at event time (msm, ms
        /// and m for MikeCore; m and mw for MikeWD); other models do nothing. The cast requires
        /// every one of these tables to derive from BaseMuTable.
        /// </summary>
        private void ResetContainer()
        {
            switch (ActiveModel)
            {
                case MUModelOption.MikeCore:
                    foreach (KeyValuePair<string, IMUTable> kvp in _msmTables)
                    {
                        ((BaseMuTable) (kvp.Value)).NewMuidCount = 1;
                    }

                    foreach (KeyValuePair<string, IMUTable> kvp in _msTables)
                    {
                        ((BaseMuTable) (kvp.Value)).NewMuidCount = 1;
                    }

                    foreach (KeyValuePair<string, IMUTable> kvp in _mTables)
                    {
                        ((BaseMuTable) (kvp.Value)).NewMuidCount = 1;
                    }

                    break;
                case MUModelOption.MikeWD:
                    foreach (KeyValuePair<string, IMUTable> kvp in _mTables)
                    {
                        ((BaseMuTable) (kvp.Value)).NewMuidCount = 1;
                    }

                    foreach (KeyValuePair<string, IMUTable> kvp in _mwTables)
                    {
                        ((BaseMuTable) (kvp.Value)).NewMuidCount = 1;
                    }

                    break;
            }
        }

        public SortedList<int, string> GetDomain(string tablename, string fieldname,
            string subDomainId = null)
        {
            // Delegates to the static Domains lookup; the container adds nothing beyond the call.
            return Domains.GetDomainForTableColumn(tablename, fieldname, subDomainId);
        }

        /// <summary>
        /// Optional wait-indicator callbacks, stored as given. AsyncValidateDataTables skips them
        /// when null and invokes them from inside the validation task body.
        /// </summary>
        private Action<string, string> _waitingUIStart = null;
        private Action _waitingUIEnd = null;
        public void RegisterWaitUI(Action<string, string> waitUIStart, Action waitUIEnd)
        {
            _waitingUIStart = waitUIStart;
            _waitingUIEnd = waitUIEnd;
        }
        
        /// <summary>
        /// Reads 1 while a validation task holds the flag. Setting it to true from outside makes
        /// the next AsyncValidateDataTables return without validating.
        /// </summary>
        public bool IsReadOnly { get => _readOnlyMode == 1; set => _readOnlyMode = value ? 1: 0; }

        /// <summary>
        /// An int rather than a bool, so Interlocked.CompareExchange can test and set it in one
        /// step. Volatile, so IsReadOnly sees writes made by the task thread.
        /// </summary>
        private volatile int _readOnlyMode = 0;

        /// <summary>
        /// Must be called on a thread with a synchronization context, because the continuation
        /// scheduler is captured from it and FromCurrentSynchronizationContext throws otherwise.
        /// Tables default to all active-model tables. Results arrive through events in the success
        /// continuation, not as a return value, and only one validation runs at a time.
        /// </summary>
        public void AsyncValidateDataTables(
            IEnumerable<IMUTable> tablesToValidate = null,
            bool showWait = false)
        {
            TaskScheduler syncContext = TaskScheduler.FromCurrentSynchronizationContext();
            // Created cold and started only at the end, so all three continuations are attached
            // before the body can run.
            Task<IEnumerable<IMUTable>> task = new Task<IEnumerable<IMUTable>>(
                () =>
                {
                    // Atomic test-and-set: a flag of 0 becomes 1 and this run owns it. A returned
                    // 1 means a run is already active or read-only was set, so null is returned
                    // and the success continuation does nothing.
                    var res = Interlocked.CompareExchange(ref _readOnlyMode, 1, 0);
                    if (res != 0)
                        return null;
                    try
                    {
                        if (showWait && _waitingUIStart != null)
                            _waitingUIStart("Database validating ...", "You may continue readonly operations");

                        List<IMUTable> invalidTables = new List<IMUTable>();
                        if (WorkItem != null)
                            WorkItem.EventTopics["StatusUpdate"].Fire(
                                this, 
                                new StatusInfoEventArgs("Database validating...", false, TraceEventType.Information, -1, 100),
                                null, PublicationScope.Global
                            );
                        // A table goes into the result when ValidatingWholeTable(true) returns
                        // false. With no explicit list, ActiveModelTables is read at the moment
                        // the task runs.
                        if (tablesToValidate == null)
                        {
                            foreach (IMUTable table in ActiveModelTables)
                            {
                                if(!table.ValidatingWholeTable(true))
                                    invalidTables.Add(table);
                            }
                        }
                        else
                        {
                            foreach (IMUTable table in tablesToValidate)
                            {
                                if(!table.ValidatingWholeTable(true))
                                    invalidTables.Add(table);
                            }
                        }
                            
                        // The static MUID buffer is cleared once after all tables, and only on
                        // success, because an exception skips this line.
                        BaseMuTable.ClearBufferMuids();
                        return invalidTables;
                    }
                    finally
                    {
                        // Runs on both success and failure, releasing the flag and closing the
                        // wait indicator. It also resets a read-only state set through IsReadOnly
                        // during the run.
                        _readOnlyMode = 0;
                        if (showWait && _waitingUIEnd != null)
                            _waitingUIEnd();
                    }
                }
            );

            // Runs on the captured scheduler only when the task completed without fault. A null
            // result means the flag was already held when the task started.
            task.ContinueWith(
                new Action<Task<IEnumerable<IMUTable>>>(
                    (tsk) =>
                    {
                        try
                        {
                            var result = tsk.Result;
                            if (result == null)
                                return; // was readonly when started
                            if (WorkItem != null)
                            {
                                WorkItem.EventTopics["DataTablesValidationCompleted"]
                                    .Fire(this, new EventArgs<IEnumerable<IMUTable>>(result), null, PublicationScope.Global);
                                WorkItem.EventTopics["StatusUpdate"].Fire(
                                    this, 
                                    new StatusInfoEventArgs("Database validation done.", false, TraceEventType.Information, -1, 100),
                                    null, PublicationScope.Global
                                );
                            }
                        }
                        catch (EventTopicException e)
                        {
                            // Subscriber failures are shown in a message box with the first inner
                            // exception's message and stack trace. A wrapper without inner
                            // exceptions is swallowed without a message.
                            if (e.Exceptions.Count > 0)
                            {
                                var message =
                                    String.Format(
                                        Properties.Resources.DataTableContainer_validation_failed,
                                        e.Exceptions[0].Message + e.Exceptions[0].StackTrace
                                    );
                                System.Windows.Forms.MessageBox.Show(message);
                            }

                        }
                        catch (Exception e)
                        {
                            var message =
                                String.Format(
                                    Properties.Resources.DataTableContainer_validation_failed,
                                    e.Message + e.StackTrace
                                );
                            System.Windows.Forms.MessageBox.Show(message);
                        }
                    }
                ), CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, syncContext
            );

            // On error, show the msgbox
            task.ContinueWith(
                new Action<Task<IEnumerable<IMUTable>>>(
                    (tsk) =>
                    {
                        // On a faulted task nothing is shown once the connection is gone.
                        // Otherwise the message names the first inner exception of the flattened
                        // aggregate.
                        if (DataSourceBase.DbConnection == null)
                            return;
                        var message = tsk.Exception == null ? 
                            String.Format(
                                    Properties.Resources.DataTableContainer_Data_table_validation_failed
                                )
                                :
                            String.Format(
                                Properties.Resources.DataTableContainer_validation_failed_exception,
                                tsk.Exception.Flatten().InnerExceptions[0].Message
                            );
                        System.Windows.Forms.MessageBox.Show(message);
                    }
                ), CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, syncContext
            );

            // produce a detachable task to surpress unhandled exceptions error from framework.
            task.ContinueWith(
                new Action<Task<IEnumerable<IMUTable>>>(
                    (tsk) =>
                    {
                        // no exception handler, only observition
                    }
                    // don't track this, always run the task, ref C# 5.0 in a nutshell, p1107-1108.
                ), CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Default
            );

            // run the task
            task.Start();
        }
        

        /// <summary>
        /// The engine computes the differences by group name and alternative ids. The alternatives
        /// are then looked up in the group matched by exact Name, to get the numeric AltIDs that
        /// the row data is read with.
        /// </summary>
        public IScenarioDifferenceData AlternativeDifferences(string alternativeGroupName, string alternativeId1,
            string alternativeId2)
        {
            ScenarioDifferenceEngine engine = new ScenarioDifferenceEngine(this);
            ScenarioDifferenceData differences =
                engine.AlternativeDifferences(alternativeGroupName, alternativeId1, alternativeId2);
            ScenarioManager scenarioManager = (ScenarioManager) DataSource.ScenarioManager;
            IAlternativeGroup group =
                scenarioManager.AlternativeGroups.Find(group1 => group1.Name == alternativeGroupName);
            IAlternative alternative1 = scenarioManager.FindAlternative(group, alternativeId1);
            IAlternative alternative2 = scenarioManager.FindAlternative(group, alternativeId2);
            // Each row set is read with the alternative it is unique to: rows only in the first
            // use alternative1's AltID, rows only in the second use alternative2's.
            AddTableDataToDifferenceData(differences, alternative1.AltID, alternative2.AltID);
            return differences;
        }
        
        /// <summary>
        /// Tables are resolved with GetCSTable whatever the active model, so the rows must come
        /// from msm, ms or m tables. The fetched data is stored on each row, which requires every
        /// row to be a ScenarioDifferenceRow for the cast.
        /// </summary>
        private void AddTableDataToDifferenceData(ScenarioDifferenceData differences, int alternative1Id, int alternative2Id)
        {
            foreach (IScenarioDifferenceRow diffRow1 in differences.RowsOnlyInScenario1)
            {
                IMUTable table = GetCSTable(diffRow1.TableName);
                ScenarioDifferenceRow diffRow = (ScenarioDifferenceRow) diffRow1;
                diffRow.Data = table.Get(diffRow1.MUID, true, true, alternative1Id);
            }
            foreach (IScenarioDifferenceRow diffRow1 in differences.RowsOnlyInScenario2)
            {
                IMUTable table = GetCSTable(diffRow1.TableName);
                ScenarioDifferenceRow diffRow = (ScenarioDifferenceRow) diffRow1;
                diffRow.Data = table.Get(diffRow1.MUID, true, true, alternative2Id);
            }
        }

        /// <summary>
        /// Unlike AlternativeDifferences, each row already carries the alternative it came from, so
        /// the overload below reads the id from the row. The engine result must be a
        /// ScenarioDifferenceData, otherwise the as-cast yields null.
        /// </summary>
        public IScenarioDifferenceData ScenarioDifferences(string scenarioId1, string scenarioId2)
        {
            ScenarioDifferenceEngine engine = new ScenarioDifferenceEngine(this);
            ScenarioDifferenceData differences = engine.ScenarioDifferences(scenarioId1, scenarioId2) as ScenarioDifferenceData;
            AddTableDataToDifferenceData(differences);
            return differences;
        }

        /// <summary>
        /// Same fill as the other overload, except each row uses its own AltId instead of one id
        /// per side.
        /// </summary>
        private void AddTableDataToDifferenceData(ScenarioDifferenceData differences)
        {
            foreach (IScenarioDifferenceRow diffRow1 in differences.RowsOnlyInScenario1)
            {
                IMUTable table = GetCSTable(diffRow1.TableName);
                ScenarioDifferenceRow diffRow = (ScenarioDifferenceRow) diffRow1;
                diffRow.Data = table.Get(diffRow1.MUID, true, true, diffRow.AltId);
            }
            foreach (IScenarioDifferenceRow diffRow1 in differences.RowsOnlyInScenario2)
            {
                IMUTable table = GetCSTable(diffRow1.TableName);
                ScenarioDifferenceRow diffRow = (ScenarioDifferenceRow) diffRow1;
                diffRow.Data = table.Get(diffRow1.MUID, true, true, diffRow.AltId);
            }
        }
    }
}
