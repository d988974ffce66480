/*
 * Keeps the tree of scenarios and, for each alternative group, a tree of alternatives, both in
 * memory and in the project database. It routes each table edit to the alternative that is active
 * for that table. The constructor builds fixed groups and a map from table name to group.
 * LoadScenarioAndAlternativeStructure rebuilds both trees from the two management tables, and
 * every structural change rewrites those tables in full. Activate records the chosen scenario and
 * switches each group's active alternative. The sync methods replay table actions so that parent
 * edits and deletions are recorded and pushed to child alternatives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Services.Database;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.DataModule.Properties;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement
{
    /// <summary>
    /// The work item and undo manager fields are marked NonSerialized, so they are left out when an
    /// instance is serialized and must be set again afterwards.
    /// </summary>
    [Serializable()]
    public class ScenarioManager : IScenarioManager
    {
        /// <summary>
        /// Root of the scenario tree, with id and name "Base". It is never stored as a row; only
        /// its descendants are written to the scenario table.
        /// </summary>
        private readonly Scenario _baseScenario;
        /// <summary>
        /// Set to the base scenario on construction, on load and on Clear; Activate changes it.
        /// </summary>
        private Scenario _activeScenario;
        /// <summary>
        /// Filled only by the constructor. Searches walk it in insertion order and return the first
        /// match.
        /// </summary>
        private readonly List<IAlternativeGroup> _alternativeGroups = new List<IAlternativeGroup>();
        private readonly BaseDataSource _dataSource;
        /// <summary>
        /// Shared counter for new AltIDs across all groups, starting at 1. Loading raises it to one
        /// past the highest stored AltID, and nothing here lowers it.
        /// </summary>
        private int _nextAlternativeID;


        /// <summary>
        /// Built once in the constructor from the groups' table lists. Because Dictionary.Add
        /// throws on a repeated key, a table can belong to only one group.
        /// </summary>
        private readonly Dictionary<string, AlternativeGroup> _tableNameToGroup; //used internaly for fast lookup of active table

        /// <summary>
        /// Returned by GetCurrentAlternativeNotInterface for any table outside every group; it has
        /// no group and no parent.
        /// </summary>
        private readonly Alternative _emptyBaseAlternative = new Alternative(null, null);


        #region constructor & properties

        /// <summary>
        /// Stays null until the WorkItem setter runs. Every use below checks for null, so events
        /// and logging are simply skipped without it.
        /// </summary>
        [NonSerialized]
        private Microsoft.Practices.CompositeUI.WorkItem _workItem;


        /// <summary>
        /// Creates seven groups in a fixed order and then indexes their tables. The data source is
        /// only stored here, not used.
        /// </summary>
        public ScenarioManager(BaseDataSource dataSource)
        {
            // The base scenario has no parent and is given this manager.
            _baseScenario = new Scenario("Base", "Base", null, this);

            var networkAlternativeGroup = new AlternativeGroup
            {
                Name = "Network",
                Tables = new List<string>
                {
                    "msm_Node",
                    "msm_Link",
                    "msm_Pump",
                    "msm_Weir",
                    "msm_Orifice",
                    "msm_Valve",
                    "msm_CurbInlet"
                },
                ScenarioManager = this
            };
            _alternativeGroups.Add(networkAlternativeGroup);


            var hdAlternativeGroup = new AlternativeGroup
            {
                Name = "HD boundaries",
                Tables = new List<string>
                {
                    "msm_BBoundary",
                    "msm_LoadPointConnection",
                    "msm_LoadPoint",
                    "m_Station",
                    "m_StationCon"
                },
                ScenarioManager = this
            };
            _alternativeGroups.Add(hdAlternativeGroup);


            var catchmentAlternativeGroup = new AlternativeGroup
            {
                Name = "Catchments",
                Tables = new List<string>
                {
                    "msm_Catchment",
                    "msm_CatchCon"
                },
                ScenarioManager = this
            };
            _alternativeGroups.Add(catchmentAlternativeGroup);


            // The empty table list means no table name maps to this group, so edits are never
            // routed to it. Its alternatives can still be created, saved and loaded by group name.
            var overLandAlternativeGroup = new AlternativeGroup
            {
                Name = "2D overland",
                Tables = new List<string>(),
                ScenarioManager = this
            };
            _alternativeGroups.Add(overLandAlternativeGroup);

            var waterQualityAlternativeGroup = new AlternativeGroup
            {
                Name = "Water quality",
                Tables = new List<string>
                {
                    "msm_WQBoundaryProperties",
                    "msm_ADComponent",
                    "msm_ADComponentIni",
                    "msm_ADDispersion",
                    "msm_ADDispersionLocal",
                    "msm_ECOLABCoeff",
                    "msm_ECOLABForcing",
                    "msm_ECOLABComponent",
                    "msm_ECOLABTemplate"
                },
                ScenarioManager = this
            };

            _alternativeGroups.Add(waterQualityAlternativeGroup);

            var rtcAlternativeGroup = new AlternativeGroup
            {
                Name = "RTC data",
                Tables = new List<string> {"msm_RTCPID", "msm_RTCRule", "msm_RTCSensor", "msm_RTC"},
                ScenarioManager = this
            };

            _alternativeGroups.Add(rtcAlternativeGroup);

            var ltsAlternativeGroup = new AlternativeGroup
            {
                Name = "LTS data",
                Tables = new List<string> { "msm_LTSInito", "msm_LTSInit", "msm_LTSJobStart", "msm_LTSJobStop", "msm_LTSResultLocal", "msm_LTSResult", "msm_LTSRunM", "msm_LTSRunS" },
                ScenarioManager = this
            };
            _alternativeGroups.Add(ltsAlternativeGroup);

            _dataSource = dataSource;
            _activeScenario = _baseScenario;
            _nextAlternativeID = 1;

            // Built after all groups are added. A table listed in two groups would make the
            // constructor throw ArgumentException.
            _tableNameToGroup = new Dictionary<string, AlternativeGroup>();

            foreach (var ag in _alternativeGroups)
            {
                // The cast holds because only AlternativeGroup instances are ever added to the
                // list.
                foreach (var tableName in ((AlternativeGroup)ag).Tables)
                {
                    _tableNameToGroup.Add(tableName, (AlternativeGroup)ag);
                }
            }
        }

        public IScenario BaseScenario
        {
            get { return _baseScenario; }
        }


        public IScenario ActiveScenario
        {
            get { return _activeScenario; }
        }

        #endregion

        /// <summary>
        /// Linear search with ordinal string equality; returns null when no group has that name.
        /// </summary>
        AlternativeGroup FindAlternativeGroup(string groupName)
        {
            foreach (var altG in _alternativeGroups)
            {
                if (altG.Name == groupName)
                    return (AlternativeGroup) altG;
            }
            return null;
        }


        #region IAlternativeManager Members

        /// <summary>
        /// Picks or checks a name, assigns the next AltID, then rewrites the whole alternative
        /// table. Uniqueness is tested through the group's base alternative, so names only have to
        /// be unique within the group. For example, with Alternative1 and Alternative2 taken, a
        /// null name becomes Alternative3.
        /// </summary>
        public IAlternative CreateAlternative(IAlternative parent, string name)
        {
            var alternativeGroup = parent.Group;
            // Used only to build default names; it is separate from _nextAlternativeID.
            var alternativeId = 1;
            if (name == null)
            {
                name = "Alternative" + alternativeId;

                while (alternativeGroup.BaseAlternative.FindInChildren(name) != null)
                {
                    alternativeId++;
                    name = "Alternative" + alternativeId;
                }
            }

            // Also runs for a generated name, which passes by construction, so only a
            // caller-supplied duplicate throws here.
            if (alternativeGroup.BaseAlternative.FindInChildren(name) != null)
            {
                var errMeg = String.Format("Cannot add alternative {0} to group {1} since an alternative with that name alread exists", name, alternativeGroup.Name);
                throw new Exception(errMeg);
            }

            // The AltID comes from the manager-wide counter, so IDs are unique across groups, not
            // just within one.
            var alternative = new Alternative(parent.Group, parent) { Name = name, AltID = _nextAlternativeID };
            _nextAlternativeID++;

            // Full rewrite of the alternative table, so the new alternative is persisted at once.
            SaveAlternativeStructure();

            return alternative;
        }

        /// <summary>
        /// Tries each group in list order and returns the first alternative with that AltID, or
        /// null.
        /// </summary>
        internal IAlternative FindAlternative(int altID)
        {
            foreach (var alternativeGroup in _alternativeGroups)
            {
                var alt = alternativeGroup.BaseAlternative.FindInChildren(altID);
                if (alt != null)
                    return alt;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Breadth-first search from the group's base alternative, which is itself a candidate. The
        /// match is a case-sensitive, culture-invariant comparison on Name; returns null when
        /// nothing matches.
        /// </summary>
        public IAlternative FindAlternative(IAlternativeGroup group, string id)
        {
            var remainingAlternatives = new Queue<IAlternative>();
            remainingAlternatives.Enqueue(group.BaseAlternative);

            while (remainingAlternatives.Count > 0)
            {
                var nextAlternative = remainingAlternatives.Dequeue();
                if (String.Equals(nextAlternative.Name, id, StringComparison.InvariantCulture))
                    return nextAlternative;

                foreach (var child in nextAlternative.Children)
                    remainingAlternatives.Enqueue(child);
            }
            return null;
        }

        /// <summary>
        /// Returns false for a null or empty name, or for any name already used in the group. That
        /// includes the alternative's own current name, so renaming to the same name also returns
        /// false. On success the alternative table is rewritten.
        /// </summary>
        public bool RenameAlternative(IAlternative alternative, string newName)
        {
            if (String.IsNullOrEmpty(newName))
                return false;

            if (FindAlternative(alternative.Group, newName) != null)
                return false;

            ((Alternative)alternative).Name = newName;

            SaveAlternativeStructure();
            return true;
        }


        /// <summary>
        /// Supplied through the UndoManager setter; while null, SyncCurScenarioStatusFromUndoBuffer
        /// does nothing.
        /// </summary>
        [NonSerialized]
        IAmlUndoRedoManager _undoManager;

        internal void SyncCurScenarioStatusFromUndoBuffer()
        {
            if (_undoManager == null)
                return;
            // Replays every table action still held in the undo buffer against the current
            // alternatives, oldest first (the buffer lists the newest first), so the last value
            // set reaches the child alternatives; commands that are not IDBCommand, or carry no
            // table actions (an in-memory group), are ignored.
            var cmds = _undoManager.GetUndoBufferCommands();
            foreach (var command in Enumerable.Reverse(cmds))
            {
                var tableActions = (command as IDBCommand)?.TableActionMuids;
                if (tableActions != null)
                    ForceSyncCurScenarioStatus(tableActions);
            }
        }

        /// <summary>
        /// Each table's action list is applied against that table's own group's active alternative.
        /// Tables are processed in the dictionary's enumeration order.
        /// </summary>
        public void ForceSyncCurScenarioStatus(Dictionary<string,List<CommandResultInfo>> tableActions)
        {
            foreach (var pair in tableActions)
            {
                DoCurScenarioUpdateAndPropagation(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Only the update family and DeleteByMuid have effects. Any other action, such as an
        /// insert, matches no case and is skipped.
        /// </summary>
        private void DoCurScenarioUpdateAndPropagation(string tableName, IEnumerable<CommandResultInfo> actions)
        {
            // Resolved once before the loop, so every action in the list goes to the same
            // alternative. An unknown table gets the empty base alternative.
            var currentAlternative = GetCurrentAlternative(tableName);

            foreach (var action in actions)
            {
                switch (action.Action)
                {
                    case DbAction.Update:
                    case DbAction.UpdateField:
                    case DbAction.UpdateFieldIfDataTypeIsDouble:
                    case DbAction.UpdateFieldIfDataTypeIsInt:
                    case DbAction.UpdateFieldIfDataTypeIsShort:
                        // Throwing here stops the remaining actions, but actions earlier in the
                        // list have already been applied.
                        if (string.IsNullOrEmpty(action.Field))
                        {
                            string errMsg = "Update field name is null or empty.";
                            throw new Exception(errMsg);
                        }
                        var muid = action.Muid;
                        if (action.Action == DbAction.UpdateFieldIfDataTypeIsShort)
                        {
                            // For the IsShort variant the Muid carries ';'-separated parts and the
                            // row key is the second one; a Muid without ';' throws
                            // IndexOutOfRangeException. The updated-fields checks below use the
                            // row key.
                            muid = action.Muid.Split(';')[1];
                        }
                        //only save in the updated fields table if we are changing the value from the parent in the Table that is shared between scenarios.
                        if ((currentAlternative.AltID > 0) && RowExistsInParentAlternatives(tableName, muid, currentAlternative))
                        {
                            // The check keeps at most one updated-fields entry per alternative,
                            // table, field and row key.
                            if (!DataSource.FieldHasBeenUpdatedInAlternative(currentAlternative.AltID, tableName, action.Field, muid))
                            {

                                DataSource.InsertIntoUpdatedFieldsTable(currentAlternative.AltID, tableName, action.Field, muid);
                            }
                        }
                        // Runs for every update, whether or not an updated-fields entry was
                        // written. action.Tag is passed as the value to set in child alternatives.
                        DataSource.SetValueInChildAlternatives(currentAlternative, tableName, muid, action.Field, action.Tag);
                        break;
                    case DbAction.DeleteByMuid:
                        if (currentAlternative.AltID > 0)
                        {
                            //check if a delete was done when a row existed in parent alternatives
                            var parentAlternativeIDs = DataSource.GetAllAlternativeIDsByMuid(tableName, action.Muid);
                            // This tests whether any stored alternative with a smaller ID holds
                            // the row; it does not walk the parent chain. Example: the row is
                            // stored for AltIDs 1 and 3 and the current AltID is 3. Since 1 < 3,
                            // the deletion is recorded and the row's update entries for
                            // alternative 3 are removed.
                            if (parentAlternativeIDs.Exists(item => item < currentAlternative.AltID))
                            {
                                DataSource.InsertIntoDeletedRowsTable(currentAlternative.AltID, tableName, action.Muid);
                                DataSource.DeleteInUpdateTable(tableName, action.Muid,currentAlternative.AltID);
                            }
                        }
                        DataSource.DeleteInChildAlternatives(currentAlternative, tableName, action.Muid);
                        break;
                }
            }
        }

        /// <summary>
        /// Walks from the current alternative up to the base. Each ancestor's AltID, including the
        /// base's, is tested against the IDs that hold the row; the current alternative's own ID is
        /// never tested. Example: chain base→2→5, current 5, row held by {2} gives true; row held
        /// only by {5} gives false.
        /// </summary>
        private bool RowExistsInParentAlternatives(string tableName, string muid, IAlternative currentAlternative)
        {
            if (currentAlternative.IsBase)
                return false;
            var parentAlternativeIDs = _dataSource.GetAllAlternativeIDsByMuid(tableName, muid);
            var parent = currentAlternative;
            while (!parent.IsBase)
            {
                parent = parent.Parent;
                if (parentAlternativeIDs.Contains(parent.AltID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Activate a Scenario in the Data Base
        /// This implies activating / de activating all alternatives that are unique to the scenario
        /// </summary>
        /// <param name="scenarioId">Id of the scenario that is to be activated</param>
        public void ActivateScenario(string scenarioId)
        {
            // Lookup is by Id through FindScenario; an unknown or empty id throws.
            IScenario scenarioToActivate = FindScenario(scenarioId);
            if (scenarioToActivate == null)
                throw new Exception("Unable to find scenario: " + scenarioId);

            // Logging happens only when a work item is set and provides an ILogService.
            ILogService l = null;
            if (_workItem != null)
            {
                // DataBaseChanging fires before the switch. DataBaseChanged fires after it, and
                // only if IProjectFileOperations is available, because it supplies the project's
                // database type.
                _workItem.EventTopics["DataBaseChanging"].Fire(this, new DbChangeEventArgs(DBTypes.Unknown, InvokeReason.Manual), null, new Microsoft.Practices.CompositeUI.EventBroker.PublicationScope());
                l = _workItem.Services.Get<ILogService>();
            }

            Activate(scenarioToActivate, l);

            if (_workItem != null)
            {
                var projectFileOperations = _workItem.Services.Get<IProjectFileOperations>();
                if (projectFileOperations != null)
                    _workItem.EventTopics["DataBaseChanged"].Fire(this, new DbChangeEventArgs(projectFileOperations.ProjectRootNodeData.ModuleData.DBType, InvokeReason.Manual), _workItem, new Microsoft.Practices.CompositeUI.EventBroker.PublicationScope());
            }
        }


        /// <summary>
        /// Returns false if it was not possible to rename the scenario
        /// </summary>
        /// <param name="scenario"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public bool RenameScenario(IScenario scenario, string newName)
        {
            // Returns false for an empty name, the base scenario's name, or a name already stored
            // in the scenario table. Otherwise it renames in memory, rewrites the scenario table
            // and raises an update event.
            if (String.IsNullOrEmpty(newName))
                return false;
            if (IsSceNameExist(newName))
                return false;

            var oldID = scenario.Id;
            var oldName = scenario.Name;

            ((Scenario)scenario).Name = newName;
            SaveScenarioStructure();

            // The event reuses the UpdateFieldIfDataTypeIsShort action and carries three strings
            // in the order old id, new name, old name. The id itself does not change on rename.
            _workItem?.EventTopics["DataBaseScenarioUpdate"].Fire(scenario, new ScenarioUpdateEventArgs(DbAction.UpdateFieldIfDataTypeIsShort,
                                                                                        new List<string>() { oldID, newName, oldName }), null, new Microsoft.Practices.CompositeUI.EventBroker.PublicationScope());

            return true;
        }


        /// <summary>
        /// Returns list of AlternativeGroups supporting alternatives. Alternatives are part of scenarios.
        /// </summary>
        public List<IAlternativeGroup> AlternativeGroups
        {
            // Hands out the field's own list instance. The table-to-group map is not rebuilt from
            // it.
            get { return _alternativeGroups; }
        }

        /// <summary>/// Data Source that manages the storage of all data modified by different alternatives./// </summary>
        public BaseDataSource DataSource
        {
            get { return _dataSource; }
        }

        /// <summary>
        /// WorkItem can be null
        /// </summary>

        public Microsoft.Practices.CompositeUI.WorkItem WorkItem
        {
            set { _workItem = value; }
        }

        public IAmlUndoRedoManager UndoManager
        {
            set { _undoManager = value; }
        }

        /// <summary>
        /// Prepares for a reload by resetting each group's base alternative and dropping all
        /// scenarios under the base. _nextAlternativeID is not reset, so the counter only moves up.
        /// </summary>
        internal void InitializeDataStructures()
        {
            foreach (var alternativeGroup in _alternativeGroups)
                ((AlternativeGroup)alternativeGroup).ResetBaseAlternativeBeforeLoad();

            _baseScenario.Children.Clear();

            _activeScenario = _baseScenario;
        }

        /// <summary>
        /// Alternatives are read in two passes: the first creates and indexes them all by AltID,
        /// the second links parents. This makes row order in the table irrelevant. Scenarios are
        /// then read the same way, and each scenario's stored AltID list is used to attach
        /// alternatives.
        /// </summary>
        internal void LoadScenarioAndAlternativeStructure(string activeScenario)
        {
            InitializeDataStructures();

            var readAlternatives = _dataSource.Get<m_ScenarioManagementAlternative>();
            var alternativeLookup = new Dictionary<int, Alternative>();
            foreach (var readAlternative in readAlternatives)
            {
                // A stored group name that matches no group yields a null group.
                var alternativeGroup = FindAlternativeGroup(readAlternative.GroupName);
                var actualAlternative = new Alternative(alternativeGroup, null)
                {
                    Name = readAlternative.MUID,
                    AltID = readAlternative.AltID,
                    Comment = readAlternative.Comment
                };
                // A repeated AltID among the stored rows makes Dictionary.Add throw.
                alternativeLookup.Add(readAlternative.AltID, actualAlternative);
                // Example: stored AltIDs 3 and 7 with the counter at 1 move it to 4, then to 8.
                if (_nextAlternativeID <= readAlternative.AltID)
                    _nextAlternativeID = readAlternative.AltID + 1;
            }

            foreach (var readAlternative in readAlternatives)
            {
                var actualAlternative = alternativeLookup[readAlternative.AltID];
                // special case for base node
                if ((readAlternative.Parent.HasValue) && (readAlternative.Parent.Value == 0))
                {
                    actualAlternative.Parent = actualAlternative.Group.BaseAlternative;
                    actualAlternative.Group.BaseAlternative.Children.Add(actualAlternative);
                }
                else
                {
                    // Any other parent must be a loaded AltID, otherwise the indexer throws
                    // KeyNotFoundException. A row with no parent value reaches this branch, and
                    // .Value then throws.
                    actualAlternative.Parent = alternativeLookup[readAlternative.Parent.Value];
                    alternativeLookup[readAlternative.Parent.Value].Children.Add(actualAlternative);
                }
            }

            // Scenario rows with an empty MUID or Parent are skipped in both passes.
            var scenarios = _dataSource.Get<m_ScenarioManagementScenario>();

            // used for quick lookup of parent
            var scenariosHelpMap = new Dictionary<string, Scenario>();

            foreach (var readScenario in scenarios)
            {
                if (!string.IsNullOrEmpty(readScenario.MUID) && !string.IsNullOrEmpty(readScenario.Parent))
                {
                    //create scenario
                    var scenario = new Scenario(readScenario.MUID, readScenario.Name, null, this)
                    {
                        Comment = readScenario.Comment
                    };
                    //put scenario in scenariosHelpMap
                    scenariosHelpMap.Add(readScenario.MUID, scenario);
                    //scenario is added to children when parents are created later
                    if (scenario.Id == activeScenario)
                        _activeScenario = scenario;
                }
            }

            // The second pass runs after every scenario exists, so a child row may come before its
            // parent row.
            foreach (var readScenario in scenarios)
            {
                if (!string.IsNullOrEmpty(readScenario.MUID) && !string.IsNullOrEmpty(readScenario.Parent))
                {
                    var scenario = scenariosHelpMap[readScenario.MUID];
                    // get actual parent scenario for current scenario
                    if (readScenario.Parent == _baseScenario.Id)
                    {
                        scenario.Parent = _baseScenario;
                        _baseScenario.Children.Add(scenario);
                    }
                    else
                    {
                        // A parent id that is neither the base nor a loaded scenario makes the
                        // dictionary indexer throw.
                        scenario.Parent = scenariosHelpMap[readScenario.Parent];
                        scenariosHelpMap[readScenario.Parent].Children.Add(scenario);
                    }

                    // parse list of alternative IDs and link them to the current scenario
                    // and (as an alternative can only be a member of a single scenario)
                    // link the scenario to the alternative
                    var parsedAlternatives = readScenario.Alternatives.Split(';');
                    foreach (var alternativeIDAsString in parsedAlternatives)
                    {
                        // Entries that fail to parse stay at -1 and then miss the lookup. For
                        // example, an empty Alternatives field splits to a single "", which throws
                        // FormatException, is caught, and adds nothing.
                        var alternativeId = -1;
                        try
                        {
                            alternativeId = Convert.ToInt32(alternativeIDAsString);
                        }
                        catch (Exception)
                        {
                        }

                        if (alternativeLookup.ContainsKey(alternativeId))
                        {
                            var actualAlternative = alternativeLookup[alternativeId];
                            scenario.Alternatives.Add(actualAlternative);
                            // Only the active scenario's alternatives become their groups' active
                            // alternatives during load.
                            if (scenario.IsActive)
                                ((AlternativeGroup)actualAlternative.Group).ActiveAlternative = actualAlternative;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursive pre-order write of one scenario and all its descendants, skipping the base row
        /// itself. AltIDs are joined with ';', so AltIDs 3 and 7 become "3;7", and a scenario
        /// without alternatives stores "". It relies on SaveScenarioStructure() having emptied the
        /// table first.
        /// </summary>
        private void SaveScenarioStructure(Scenario scenario)
        {
            if (scenario != _baseScenario)
            {
                var alternativeIDs = "";
                if (scenario.Alternatives.Count > 0)
                {
                    var writer = new StringWriter();

                    var alternativeCount = 0;
                    foreach (var alt in scenario.Alternatives)
                    {
                        if (alternativeCount > 0)
                            writer.Write(";");
                        writer.Write(alt.AltID);
                        alternativeCount++;
                    }
                    alternativeIDs = writer.ToString();
                }

                var dtoScenario = new m_ScenarioManagementScenario
                {
                    MUID = scenario.Id,
                    Name = scenario.Name,
                    Parent = scenario.Parent.Id,
                    Alternatives = alternativeIDs, 
                    Comment = scenario.Comment
                };
                IDbCommand dbCommand = null;
                _dataSource.Insert(dtoScenario, ref dbCommand);
            }

            foreach (Scenario child in scenario.Children)
            {
                SaveScenarioStructure(child);
            }
        }

        /// <summary>
        /// Updates the in-memory comment and then only the Comment column of the row with that
        /// AltID, without a full rewrite.
        /// </summary>
        public void SetComment(IAlternative alternative, string comment)
        {
            ((Alternative)alternative).Comment = comment;
            _dataSource.UpdateStringsWhere("m_ScenarioManagementAlternative", "Comment", comment, "AltID=" + alternative.AltID);
        }
        /// <summary>
        /// Single quotes in the id are doubled for the SQL literal, so "a'b" becomes MUID='a''b'. A
        /// null id yields MUID=''.
        /// </summary>
        public void SetComment(IScenario scenario, string comment)
        {
            ((Scenario)scenario).Comment = comment;
            _dataSource.UpdateStringsWhere("m_ScenarioManagementScenario", "Comment", comment, $"MUID='{scenario.Id?.Replace("'", "''")}'");
        }


        /// <summary>
        /// Pre-order write of one alternative and its subtree, storing the parent's AltID. The
        /// loader treats a stored parent of 0 as the group's base alternative.
        /// </summary>
        private void SaveAlternativeStructure(Alternative alternative)
        {
            var dtoAlternative = new m_ScenarioManagementAlternative
            {
                MUID = alternative.Name,
                AltID = alternative.AltID,
                GroupName = alternative.Group.Name,
                Parent = ((Alternative)alternative.Parent).AltID,
                Comment = alternative.Comment
            };
            IDbCommand dbCommand = null;
            _dataSource.Insert(dtoAlternative, ref dbCommand);

            foreach (var child in alternative.Children)
            {
                SaveAlternativeStructure((Alternative)child);
            }
        }

        /// <summary>
        /// Empties the alternative table and rewrites every non-base alternative of every group.
        /// Base alternatives are never stored.
        /// </summary>
        private void SaveAlternativeStructure()
        {
            _dataSource.DeleteAllData("m_ScenarioManagementAlternative");

            foreach (var alternativeGroup in _alternativeGroups)
                foreach (var child in ((Alternative)alternativeGroup.BaseAlternative).Children)
                {
                    SaveAlternativeStructure(((Alternative)child));
                }
        }

        /// <summary>
        /// Empties the scenario table and rewrites the whole tree below the base; every structural
        /// scenario change ends here.
        /// </summary>
        private void SaveScenarioStructure()
        {
            _dataSource.DeleteAllData("m_ScenarioManagementScenario");
            SaveScenarioStructure(_baseScenario);
        }


        /// <summary>
        /// Rejects the literal "base", an unknown id, and a scenario that is active or has an
        /// active descendant. Otherwise it detaches the scenario with its subtree, rewrites the
        /// table and raises a DeleteByMuid event carrying the id. The alternative table is not
        /// touched.
        /// </summary>
        public void DeleteScenario(string id)
        {
            if (id == "base")
                throw new Exception(Resources.Cannot_remove_base_alternative);

            if (!(FindScenario(id) is Scenario scenarioToBeRemoved))
            {
                var errMsg = string.Format(Resources.Unable_to_find_scenario, id);
                throw new Exception(errMsg);
            }
            if (scenarioToBeRemoved.IsActive || scenarioToBeRemoved.ChildIsActive())
            {
                var errMsg = string.Format(Resources.Scenario_can_not_be_removed, id);
                throw new Exception(errMsg);
            }
            scenarioToBeRemoved.Parent.Children.Remove(scenarioToBeRemoved);
            SaveScenarioStructure();
            _workItem?.EventTopics["DataBaseScenarioUpdate"].Fire(scenarioToBeRemoved,
                                                                               new ScenarioUpdateEventArgs(DbAction.DeleteByMuid,
                                                                                                           new List<string>(new string[] { id })),
                                                                               null,
                                                                               new Microsoft.Practices.CompositeUI.EventBroker.PublicationScope());
        }

        /// <summary>
        /// Refuses the active alternative. It then detaches the alternative, removes its auxiliary
        /// data and its rows from each table of its own group only, and finally rewrites the
        /// alternative table.
        /// </summary>
        public void DeleteAlternative(IAlternative alternative)
        {
            if (alternative.IsActive)
            {
                var errMsg = Resources.Cannot_delete_active_alternative;
                throw new Exception(errMsg);
            }
            ((Alternative)alternative).Remove();
            _dataSource.RemoveAlternativeAuxilaryData((Alternative)alternative);
            foreach (var tableName in ((AlternativeGroup)alternative.Group).Tables)
            {
                _dataSource.RemoveAlternative((Alternative)alternative, tableName);
            }

            SaveAlternativeStructure();
        }

        /// <summary>
        /// Resolves the AltID across all groups, throws if none holds it, then delegates to the
        /// overload above.
        /// </summary>
        public void DeleteAlternative(int altID)
        {
            var alternative = FindAlternative(altID);
            if (alternative == null)
            {
                var errMsg = string.Format(Resources.Alternative_not_found, altID);
                throw new Exception(errMsg);
            }
            DeleteAlternative(alternative);
        }

        /// <summary>
        /// Tries Scenario_0, then Scenario_1, and so on, checking only stored rows. Because count++
        /// is post-increment, with Scenario_0 and Scenario_1 stored the result is Scenario_2.
        /// </summary>
        private string CreateUniqueSceName()
        {
            var count = 1;
            var name = "Scenario_0";
            var nameSceQuery = $"Name='{name}'";

            while (_dataSource.GetStringsWhereAndOrdered("m_scenariomanagementscenario", "MUID", nameSceQuery, null, true, false).Count > 0)
            {
                name = "Scenario_" + (count++);
                nameSceQuery = $"Name='{name}'";
            }

            return name;
        }

        /// <summary>
        /// The base name is checked in memory because the base scenario has no stored row. Quotes
        /// are doubled before the query.
        /// </summary>
        private bool IsSceNameExist(string name)
        {
            if (name == _baseScenario.Name)
                return true;

            var nameSceQuery = $"Name='{name?.Replace("'", "''")}'";
            var sceNameFromDb = _dataSource.GetStringsWhereAndOrdered("m_scenariomanagementscenario", "MUID", nameSceQuery, null, true, false);

            return sceNameFromDb.Count > 0;
        }

        /// <summary>
        /// Creates a child scenario of the given parent (the base scenario if null). Throws if the id is already in use.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public IScenario CreateChildScenario(IScenario parent, string id = null)
        {
            if (string.IsNullOrEmpty(id))
                id = Guid.NewGuid().ToString();

            if (FindScenario(id) != null)
            {
                var errMsg = string.Format(Resources.Scenario_already_defined, id);
                throw new Exception(errMsg);
            }
            if (parent == null)
                parent = _baseScenario;

            // The scenario is given its parent here and also added to the parent's children on the
            // next line.
            var scenario = new Scenario(id, CreateUniqueSceName(), (Scenario)parent, this);

            ((Scenario)parent).AddChild(scenario);
            SaveScenarioStructure();
            _workItem?.EventTopics["DataBaseScenarioUpdate"].Fire(scenario,
                                                                                new ScenarioUpdateEventArgs(DbAction.Insert, new List<string>(new[] { scenario.Id })),
                                                                                null,
                                                                                new Microsoft.Practices.CompositeUI.EventBroker.PublicationScope());
            return scenario;
        }

        /// <summary>
        /// activate a given scenario and de-activate all other scenarios
        /// </summary>
        /// <param name="scenarioToActivate"></param>
        /// <param name="logService"></param>
        public void Activate(IScenario scenarioToActivate, ILogService logService = null)
        {
            if (logService != null)
            {
                var msg = string.Format(Resources.Activating_scenario, scenarioToActivate.Id);
                logService.AddToView(msg, TraceEventType.Information);
            }

            var sw = Stopwatch.StartNew();
            _activeScenario = (Scenario)scenarioToActivate;
            _dataSource.SaveActiveScenario(_activeScenario);

            if (_activeScenario.IsBase)
            {
                // base sceanario selected -> activate base alternatives
                foreach (var alternativeGroup in _alternativeGroups)
                    ((AlternativeGroup)alternativeGroup).ActivateBase();
            }
            else
                ((Scenario)scenarioToActivate).Activate();
            sw.Stop();
            if (logService != null)
            {
                var msg = string.Format(Resources.Time_to_activate_scenario, scenarioToActivate.Id, sw.ElapsedMilliseconds);
                logService.AddToView(msg, TraceEventType.Information);
            }
        }


        /// <summary>
        /// Checks only the given scenario and its direct children, because nothing further is
        /// enqueued inside the loop.
        /// </summary>
        Scenario FindInChildren(Scenario scenario, string id)
        {
            var remainingChildren = new Queue<Scenario>();
            remainingChildren.Enqueue(scenario);
            foreach (Scenario child in scenario.Children)
                remainingChildren.Enqueue(child);

            while (remainingChildren.Count > 0)
            {
                scenario = remainingChildren.Dequeue();
                if (String.Equals(scenario.Id, id, StringComparison.InvariantCulture))
                    return scenario;
            }
            return null;
        }

        /// <summary>
        /// Returns null if the scenario is not found.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IScenario FindScenarioByName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;

            var remainingScenarios = new Queue<Scenario>();
            remainingScenarios.Enqueue(_baseScenario);

            while (remainingScenarios.Count > 0)
            {
                var nextScenario = remainingScenarios.Dequeue();
                if (String.Equals(nextScenario.Name, name, StringComparison.InvariantCulture))
                    return nextScenario;

                foreach (Scenario child in nextScenario.Children)
                    remainingScenarios.Enqueue(child);
            }
            return null;
        }

        /// <summary>
        /// Breadth-first by Id from the base with a case-sensitive, culture-invariant comparison.
        /// Null or empty ids return null.
        /// </summary>
        public IScenario FindScenario(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            var remainingScenarios = new Queue<Scenario>();
            remainingScenarios.Enqueue(_baseScenario);

            while (remainingScenarios.Count > 0)
            {
                var nextScenario = remainingScenarios.Dequeue();
                if (String.Equals(nextScenario.Id, id, StringComparison.InvariantCulture))
                    return nextScenario;

                foreach (Scenario child in nextScenario.Children)
                    remainingScenarios.Enqueue(child);
            }
            return null;
        }

        /// <summary>
        /// Reads names from stored rows and puts the base name at index 0, since the base scenario
        /// is never stored.
        /// </summary>
        public List<string> GetScenarios()
        {
            const string fieldName = "name";
            var sceNameListFromDb = _dataSource.GetStringsWhereAndOrdered("m_ScenarioManagementScenario", fieldName, null, null, true, false);

            sceNameListFromDb.Insert(0, _baseScenario.Name);

            return sceNameListFromDb;
        }

        /// <summary>
        /// Returns the empty base alternative if the table name is unknown
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public IAlternative GetCurrentAlternative(string tableName)
        {
            return GetCurrentAlternativeNotInterface(tableName);
        }
        /// <summary>
        /// Returns the active alternative of the group that owns the table, or the empty base
        /// alternative for unknown tables.
        /// </summary>
        public Alternative GetCurrentAlternativeNotInterface(string tableName)
        {
            if (!_tableNameToGroup.ContainsKey(tableName))
                return _emptyBaseAlternative;
            return (Alternative)_tableNameToGroup[tableName].ActiveAlternative;
        }

        /// <summary>
        /// Drops every scenario and every group's alternatives, resets the active scenario to the
        /// base, and then rewrites both tables, which leaves them empty. The AltID counter is not
        /// reset.
        /// </summary>
        public void Clear()
        {
            _baseScenario.Children.Clear();
            _activeScenario = _baseScenario;
            foreach (var alternativeGroup in _alternativeGroups)
                ((AlternativeGroup)alternativeGroup).RemoveAllAlternatives();

            SaveScenarioStructure();
            SaveAlternativeStructure();
        }

        /// <summary>
        /// Passes true to the scenario's AddAlternative and then rewrites the scenario table, so
        /// the new AltID list is stored.
        /// </summary>
        public void AddAlternative(IScenario scenario, IAlternative alternative)
        {
            ((Scenario)scenario).AddAlternative(alternative, true);
            SaveScenarioStructure();
        }
    }
}
