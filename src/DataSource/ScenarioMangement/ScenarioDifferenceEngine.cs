/*
 * Compares two scenarios, or two alternatives of one group, by walking each alternative's parent
 * chain up to the base. The change and deletion tables are read once, at construction, into
 * per-AltID caches. For each pair of alternatives it takes the part of each chain that the other
 * side does not share. From that part it reports recorded field changes with the database value on
 * each side, and rows present on one side only, built from rows inserted or deleted there. Cached
 * change and deletion objects are handed out and mutated in place, so values written by one
 * comparison stay on them for the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.DataModule.Services.DataTables.ScenarioMangement;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement
{
    internal class ScenarioDifferenceEngine
    {
        private readonly ScenarioManager _scenarioManager;
        private readonly BaseDataSource _dataSource;
        /// <summary>
        /// Field changes from m_ScenarioManagementUpdatedFields keyed by AltID, loaded once in the
        /// constructor; later edits to that table are not seen by this instance.
        /// </summary>
        private DifferenceItemsPerAltid _changesPerAltid;
        /// <summary>
        /// Deletions from m_ScenarioManagementDeletedRows keyed by AltID, loaded once and
        /// deduplicated per AltID.
        /// </summary>
        private DifferenceRowsPerAltid _deletionsPerAltid;

        public ScenarioDifferenceEngine(DataTableContainer dataTables)
        {
            _scenarioManager = dataTables.DataSourceBase.ScenarioManager as ScenarioManager;
            _dataSource = dataTables.DataSourceBase;
            // Both caches must be filled before any comparison runs, because ExistsInAlternative,
            // AddMUIDsInAlternative and the chain walks index them directly.
            _changesPerAltid = GetFieldChangesPerAltid();
            _deletionsPerAltid = GetDeletedRowsPerAltid();
        }

        private DifferenceItemsPerAltid GetFieldChangesPerAltid()
        {
            var fieldChanges = new DifferenceItemsPerAltid();
            try
            {
                // Every change record is loaded, whatever scenario it belongs to; GetInt(3).Value
                // throws InvalidOperationException on a null AltID, and the finally block still
                // closes the reader.
                _dataSource.ExecuteSqlReader(string.Format("SELECT MUID,TableName,FieldName,AltID FROM m_ScenarioManagementUpdatedFields"), null);
                while (_dataSource.Read())
                {
                    ScenarioDifferenceItem fieldChange = new ScenarioDifferenceItem
                    {
                        MUID = _dataSource.GetString(0),
                        TableName = _dataSource.GetString(1),
                        FieldName = _dataSource.GetString(2),
                        Altid = _dataSource.GetInt(3).Value
                    };

                    ScenarioDifferenceItemCollection fieldsPerAltid;
                    // Repeated records for the same AltID are appended without a check, unlike
                    // deletions in GetDeletedRowsPerAltid.
                    fieldChanges.TryGetValue(fieldChange.Altid, out fieldsPerAltid);
                    if (fieldsPerAltid == null)
                    {
                        fieldsPerAltid = new ScenarioDifferenceItemCollection {fieldChange};
                        fieldChanges.Add(fieldChange.Altid, fieldsPerAltid);
                    }
                    else
                    {
                        fieldsPerAltid.Add(fieldChange);
                    }
                }
            }
            finally
            {
                _dataSource.CloseSqlReader();    
            }
            return fieldChanges;
        }

        /// <summary>
        /// Decides whether the row tableName/muid is visible from alternative by walking up toward
        /// the base and letting the nearest alternative that mentions it decide. Within one
        /// alternative the checks run in order: a recorded field change means yes, then a recorded
        /// deletion means no, then a stored row means yes. Example: for C under B under the base, a
        /// row deleted in B yields false even if the base holds it, unless C changed or stores it.
        /// </summary>
        private bool ExistsInAlternative(Alternative alternative, string tableName, string muid)
        {
            List<int> allAlternativeIDsByMuid = null;
            while (!alternative.IsBase)
            {
                if (_changesPerAltid.ContainsKey(alternative.AltID))
                {
                    if (_changesPerAltid[alternative.AltID].MuidAlreadyIncluded(new ScenarioDifferenceItem { TableName = tableName, MUID = muid }))
                    {
                        return true;
                    }
                }
                if (_deletionsPerAltid.ContainsKey(alternative.AltID))
                {
                    if (_deletionsPerAltid[alternative.AltID].RowAlreadyIncluded(new ScenarioDifferenceRow(tableName, muid, -1)) != null)
                    {
                        return false;
                    }
                }
                // The AltIDs holding the row are fetched at most once per call and reused for
                // every level and for the final base check.
                if (allAlternativeIDsByMuid == null)
                {
                    allAlternativeIDsByMuid = _dataSource.GetAllAlternativeIDsByMuid(tableName, muid);
                }
                if (allAlternativeIDsByMuid.Contains(alternative.AltID))
                {
                    return true;
                }
                alternative = alternative.Parent as Alternative;
            }
            if (allAlternativeIDsByMuid == null)
            {
                allAlternativeIDsByMuid = _dataSource.GetAllAlternativeIDsByMuid(tableName, muid);
            }

            // Reached only when no non-base alternative decided; base rows are looked up under
            // AltID 0, matching GetDbValueInParentAlternative.
            return allAlternativeIDsByMuid.Contains(0);
        }

        /// <summary>
        /// Every group used by either scenario is paired with the alternative each scenario picks
        /// in it, or with the group's base alternative when a scenario has none. The per-pair
        /// results are then concatenated.
        /// </summary>
        public List<IScenarioDifferenceItem> ChangedFields(Scenario scenario1, Scenario scenario2)
        {
            var alternativeGroups = new HashSet<IAlternativeGroup>();
            foreach (Alternative alternative in scenario1.Alternatives)
            {
                alternativeGroups.Add(alternative.Group);
            }
            foreach (Alternative alternative in scenario2.Alternatives)
            {
                if (!alternativeGroups.Contains(alternative.Group))
                {
                    alternativeGroups.Add(alternative.Group);
                }
            }
            List<IScenarioDifferenceItem> changedFields = new List<IScenarioDifferenceItem>();
            foreach (IAlternativeGroup alternativeGroup in alternativeGroups)
            {
                var alternative1 = GetAlternativeInGroup(scenario1, alternativeGroup);
                var alternative2 = GetAlternativeInGroup(scenario2, alternativeGroup);
                changedFields.AddRange(ChangedFieldsForAlternatives(alternative1, alternative2));
            }
            return changedFields;
        }

        /// <summary>
        /// Gathers the changes recorded in each chain's unshared part, then fills in the value on
        /// both sides. A change matched on both sides by ItemAlreadyIncluded reads each side at its
        /// own AltID and is emitted once, from the first loop. An unmatched change takes the other
        /// side's value through GetDbValueInParentAlternative. A change is kept only if its row is
        /// visible from the opposite alternative, so changes to rows deleted or absent there are
        /// dropped.
        /// </summary>
        public List<IScenarioDifferenceItem> ChangedFieldsForAlternatives(Alternative alternative1, Alternative alternative2)
        {
            ScenarioDifferenceItemCollection changesRelativToAlternative1 = GetChangesRelativeToAlternative(alternative1, alternative2);
            ScenarioDifferenceItemCollection changesRelativToAlternative2 = GetChangesRelativeToAlternative(alternative2, alternative1);

            List<IScenarioDifferenceItem> changedFields = new List<IScenarioDifferenceItem>();

            HashSet<ScenarioDifferenceItem> handled2Items = new HashSet<ScenarioDifferenceItem>();
            foreach (var changeInAlternative1 in changesRelativToAlternative1)
            {
                // This writes into the cached item itself; the returned list shares these
                // instances with _changesPerAltid.
                changeInAlternative1.ValueInScenario1 = GetDbValue(changeInAlternative1, changeInAlternative1.Altid);
                var changeInAlternative2 = changesRelativToAlternative2.ItemAlreadyIncluded(changeInAlternative1);
                if (changeInAlternative2 != null)
                {
                    // Remembered so the second loop does not emit this match a second time.
                    handled2Items.Add(changeInAlternative2);
                    changeInAlternative1.ValueInScenario2 = GetDbValue(changeInAlternative2, changeInAlternative2.Altid);
                }
                else
                {
                    changeInAlternative1.ValueInScenario2 = GetDbValueInParentAlternative(changeInAlternative1, alternative2);
                }

                if (ExistsInAlternative(alternative2, changeInAlternative1.TableName, changeInAlternative1.MUID))
                {
                    changedFields.Add(changeInAlternative1);
                }
            }

            foreach (var changeInAlternative2 in changesRelativToAlternative2)
            {
                if (handled2Items.Contains(changeInAlternative2))
                {
                    continue;
                }

                // Side 1 has no change of its own here, so its value comes through the join point,
                // while side 2 reads its own AltID.
                changeInAlternative2.ValueInScenario1 = GetDbValueInParentAlternative(changeInAlternative2, alternative1);
                changeInAlternative2.ValueInScenario2 = GetDbValue(changeInAlternative2, changeInAlternative2.Altid);

                if (ExistsInAlternative(alternative1, changeInAlternative2.TableName, changeInAlternative2.MUID))
                {
                    changedFields.Add(changeInAlternative2);
                }
            }

            return changedFields;
        }

        /// <summary>
        /// Adds one row per MUID stored in tableName under altID, except MUIDs that have a recorded
        /// field change in that same alternative. Those edited rows are therefore not reported as
        /// the alternative's own rows. With a HashSet target, rows with the same table, MUID and
        /// AltID collapse; with a List they are kept.
        /// </summary>
        private void AddMUIDsInAlternative(ICollection<ScenarioDifferenceRow> collection, string tableName, int altID)
        {
            _dataSource.ExecuteSqlReader(string.Format("SELECT muid FROM {0} WHERE altid={1}", tableName, altID), null);
            while (_dataSource.Read())
            {
                string readerMuidValue = _dataSource.GetString(0);
                if (!_changesPerAltid.ContainsKey(altID))
                {
                    collection.Add(new ScenarioDifferenceRow(tableName, readerMuidValue, altID));
                }
                else
                {
                    var differenceItem = new ScenarioDifferenceItem { TableName = tableName, MUID = readerMuidValue };
                    if (!_changesPerAltid[altID].MuidAlreadyIncluded(differenceItem))
                    {
                        collection.Add(new ScenarioDifferenceRow(tableName, readerMuidValue, altID));
                    }
                }
            }
            _dataSource.CloseSqlReader();
        }

        /// <summary>
        /// Finds the value on the side that has no change of its own; item.ParentAlternative is
        /// where the item's chain joined the other chain. When alternative sits directly under that
        /// point (same parent AltID), its own row at alternative.AltID is used if non-null.
        /// Otherwise the walk only checks that the chain reaches the base and then reads AltID 0,
        /// so intermediate ancestors' values are not read; it returns null if the chain ends
        /// without a base. Example: an item from C joins at B and the other side is D under B, so
        /// D's row is read, or else the base row.
        /// </summary>
        private object GetDbValueInParentAlternative(ScenarioDifferenceItem item, IAlternative alternative)
        {
            Alternative parent = item.ParentAlternative;
            if (alternative.Parent != null &&
                parent.AltID == alternative.Parent.AltID)
            {
                object dbValue = GetDbValue(item, alternative.AltID);
                if (dbValue != null)
                {
                    return dbValue; 
                }
            }
            while (parent != null)
            {
                if (parent.IsBase)
                {
                    return GetDbValue(item, 0);
                }
                parent = parent.Parent as Alternative;
            }
            return null;
        }

        /// <summary>
        /// Reads one field of the row muid under altId, using the first row only. Returns null when
        /// no row matches or when the column is not double, int, string or DateTime. A null int
        /// column also comes back as null through the nullable GetInt.
        /// </summary>
        private object GetDbValue(ScenarioDifferenceItem item, int altId)
        {
            // Single quotes are doubled so the MUID fits inside the quoted SQL literal, e.g. a'b
            // becomes a''b; a null MUID becomes an empty string.
            string muid = (item.MUID ?? string.Empty).Replace("'", "''");
            string sql = string.Format("SELECT {0} FROM {1} WHERE muid='{2}' AND altid={3}", item.FieldName, item.TableName, muid, altId);
            _dataSource.ExecuteSqlReader(sql, null);
            if (!_dataSource.HasRows())
            {
                _dataSource.CloseSqlReader();
                return null;
            }
            _dataSource.Read();
            object value = null;
            Type fieldType = _dataSource.GetFieldType(0);
            if (fieldType == typeof(double))
            {
                value = _dataSource.GetDouble(0);
            }
            else if (fieldType == typeof(int))
            {
                value = _dataSource.GetInt(0);
            }
            else if (fieldType == typeof(string))
            {
                value = _dataSource.GetString(0);
            }
            else if (fieldType == typeof(System.DateTime))
            {
                value = _dataSource.GetDateTime(0);
            }
            _dataSource.CloseSqlReader();
            return value;
        }

        /// <summary>
        /// Collects alternatives upward from alternative until it meets one in the given list, the
        /// base, or a null parent; that stopping alternative is returned through
        /// alternativeOfParent. Example: C under B under the base with the list [D, B] gives [C]
        /// and stops at B. An empty list gives the whole non-base chain and stops at the base.
        /// </summary>
        private List<Alternative> GetChainOfAlternativesBackToAlternativeCollection(Alternative alternative, List<Alternative> alternativesInScenario2IncludingParents, out Alternative alternativeOfParent)
        {
            var alternativesNotInCollection2 = new List<Alternative>();
            while (alternative != null && !alternative.IsBase && !alternativesInScenario2IncludingParents.Contains(alternative))
            {
                alternativesNotInCollection2.Add(alternative);
                alternative = alternative.Parent as Alternative;
            }
            alternativeOfParent = alternative;
            return alternativesNotInCollection2;
        }

        /// <summary>
        /// Collects field changes recorded in the part of alternative1's chain that alternative2's
        /// chain does not share, walking nearest first and keeping the first of any items
        /// ItemAlreadyIncluded treats as equal. Every visited change, added or not, gets
        /// ParentAlternative set to the join point, which GetDbValueInParentAlternative later
        /// relies on.
        /// </summary>
        private ScenarioDifferenceItemCollection GetChangesRelativeToAlternative(Alternative alternative1, Alternative alternative2)
        {
            var changes = new ScenarioDifferenceItemCollection();
            List<Alternative> alternativesInAlternative2IncludingParents = GetAllAlternativesIncludingParents(alternative2);

            Alternative alternativeOfParent;
            List<Alternative> alternativesNotInCollection2 = GetChainOfAlternativesBackToAlternativeCollection(alternative1, alternativesInAlternative2IncludingParents, out alternativeOfParent);

            foreach (var alternative in alternativesNotInCollection2)
            {
                if (_changesPerAltid.ContainsKey(alternative.AltID))
                {
                    foreach (var singleChange in _changesPerAltid[alternative.AltID])
                    {
                        if (changes.ItemAlreadyIncluded(singleChange) == null)
                        {
                            changes.Add(singleChange);    
                        }
                        singleChange.ParentAlternative = alternativeOfParent;
                    }
                }
            }

            return changes;
        }

        /// <summary>
        /// Only groups used by scenario1 are visited; each of its alternatives is paired with
        /// scenario2's choice in the same group, or with that group's base alternative.
        /// </summary>
        private ScenarioDifferenceRowCollection GetDeletedRowsRelativeToScenario(Scenario scenario1, Scenario scenario2)
        {
            var deletedRows = new ScenarioDifferenceRowCollection();
            List<Alternative> allAlternatives1 = scenario1.Alternatives;
            foreach (Alternative alternative in allAlternatives1)
            {
                Alternative correspondingAlternative2 = GetAlternativeInGroup(scenario2, alternative.Group);
                deletedRows.AddRange(GetDeletedRowsRelativeToAlternative(alternative, correspondingAlternative2));
            }
            return deletedRows;
        }

        /// <summary>
        /// Returns deletions recorded in alternative1's unshared chain whose row originated at or
        /// below the join point by AltID.
        /// </summary>
        private ScenarioDifferenceRowCollection GetDeletedRowsRelativeToAlternative(Alternative alternative1, Alternative alternative2)
        {
            ScenarioDifferenceRowCollection deletions = new ScenarioDifferenceRowCollection();
            List<Alternative> alternativesInAlternative2IncludingParents = GetAllAlternativesIncludingParents(alternative2);

            Alternative alternativeOfParent;
            List<Alternative> alternativesNotInCollection2 = GetChainOfAlternativesBackToAlternativeCollection(alternative1, alternativesInAlternative2IncludingParents, out alternativeOfParent);
            List<Alternative> allAlternativesIncludingParents = GetAllAlternativesIncludingParents(alternative1);
            // A base alternative1 has no chain, and therefore no deletions of its own.
            if (!allAlternativesIncludingParents.Any())
            {
                return deletions;
            }
            // Appending the base (the parent of the topmost non-base alternative) and reversing
            // gives a search order from the base down; e.g. C under B under base A becomes [A, B,
            // C].
            allAlternativesIncludingParents.Add((Alternative) allAlternativesIncludingParents.Last().Parent);
            allAlternativesIncludingParents.Reverse();
            foreach (var alternative in alternativesNotInCollection2)
            {
                if (_deletionsPerAltid.ContainsKey(alternative.AltID))
                {
                    foreach (var singleDeletion in _deletionsPerAltid[alternative.AltID])
                    {
                        foreach (var parentAlternative in allAlternativesIncludingParents)
                        {
                            // The first alternative from the base down that stores the MUID is
                            // taken as the row's origin, and its AltID overwrites the cached
                            // deletion's AltId. If none stores it, the AltId from loading or from
                            // an earlier call remains.
                            if (_dataSource.IsMuidExistInAlt(singleDeletion.TableName, singleDeletion.MUID, parentAlternative.AltID))
                            {
                                singleDeletion.AltId = parentAlternative.AltID;
                                break;
                            }
                        }
                        // Kept when the origin AltID is numerically at most the join point's
                        // AltID. Example: C deletes a row stored in base A (AltID 0) and the join
                        // point is B, so the deletion is kept whenever B.AltID is 0 or more.
                        if (singleDeletion.AltId <= alternativeOfParent.AltID)
                        {
                            deletions.Add(singleDeletion);
                        }
                    }
                }
            }
            return deletions;
        }

        /// <summary>
        /// Returns alternative and its ancestors, nearest first, stopping before the base; the list
        /// is empty when alternative is itself the base.
        /// </summary>
        private List<Alternative> GetAllAlternativesIncludingParents(Alternative alternative)
        {
            var alternativesInAlternative2IncludingParents = new List<Alternative>();
            while (!alternative.IsBase)
            {
                alternativesInAlternative2IncludingParents.Add(alternative);
                alternative = alternative.Parent as Alternative;
            }
            return alternativesInAlternative2IncludingParents;
        }

        /// <summary>
        /// The three parts are computed independently. Each side's row list combines the rows added
        /// on that side with the rows deleted on the other side.
        /// </summary>
        public IScenarioDifferenceData ScenarioDifferences(string scenarioId1, string scenarioId2)
        {
            var scenario1 = _scenarioManager.FindScenario(scenarioId1) as Scenario;
            var scenario2 = _scenarioManager.FindScenario(scenarioId2) as Scenario;
            
            var data = new ScenarioDifferenceData();
            data.ChangedFields = ChangedFields(scenario1, scenario2);

            data.RowsOnlyInScenario1 = RowsOnlyInScenario1(scenario1, scenario2);
            data.RowsOnlyInScenario2 = RowsOnlyInScenario2(scenario1, scenario2);

            return data;
        }

        /// <summary>
        /// Same loading pattern as GetFieldChangesPerAltid, except that a row RowAlreadyIncluded
        /// finds for its AltID is skipped.
        /// </summary>
        private DifferenceRowsPerAltid GetDeletedRowsPerAltid()
        {
            var deletedRows = new DifferenceRowsPerAltid();
            try
            {
                _dataSource.ExecuteSqlReader(string.Format("SELECT AltID,TableName,DeletedMUID FROM m_ScenarioManagementDeletedRows"), null);
                while (_dataSource.Read())
                {
                    int altId = _dataSource.GetInt(0).Value;
                    ScenarioDifferenceRow deletedRow = new ScenarioDifferenceRow(_dataSource.GetString(1), _dataSource.GetString(2), altId);
                    
                    ScenarioDifferenceRowCollection deletedRowsPerAltid;
                    deletedRows.TryGetValue(altId, out deletedRowsPerAltid);
                    if (deletedRowsPerAltid == null)
                    {
                        deletedRowsPerAltid = new ScenarioDifferenceRowCollection();
                        deletedRowsPerAltid.Add(deletedRow);
                        deletedRows.Add(altId, deletedRowsPerAltid);
                    }
                    else if (deletedRowsPerAltid.RowAlreadyIncluded(deletedRow) == null)
                    {
                        deletedRowsPerAltid.Add(deletedRow);
                    }
                }
            }
            finally
            {
                _dataSource.CloseSqlReader();
            }
            return deletedRows;
        }


        /// <summary>
        /// A row deleted on scenario1's side still exists in scenario2, so deletions come first,
        /// followed by rows scenario2 added relative to scenario1.
        /// </summary>
        private List<IScenarioDifferenceRow> RowsOnlyInScenario2(Scenario scenario1, Scenario scenario2)
        {
            var rowsOnlyInScenario2 = DeletedRows(scenario1, scenario2);
            rowsOnlyInScenario2.AddRange(AddedRows(scenario2, scenario1));
            return rowsOnlyInScenario2;
        }

        private List<IScenarioDifferenceRow> RowsOnlyInAlternative2(Alternative alternative1, Alternative alternative2)
        {
            var rowsOnlyInAlternative2 = DeletedRows(alternative1, alternative2);
            rowsOnlyInAlternative2.AddRange(AddedRowsInAlternative(alternative2, alternative1));
            return rowsOnlyInAlternative2;
        }

        /// <summary>
        /// Keeps deletions from scenario1's side that scenario2's side did not also delete.
        /// Matching is by table and MUID only, so differing AltIds still cancel. The nested loop
        /// costs one comparison per pair of rows.
        /// </summary>
        private List<IScenarioDifferenceRow> DeletedRows(Scenario scenario1, Scenario scenario2)
        {
            var rows1 = GetDeletedRowsRelativeToScenario(scenario1, scenario2);
            var rows2 = GetDeletedRowsRelativeToScenario(scenario2, scenario1);
            var rowsOnlyInScenario2 = new List<IScenarioDifferenceRow>();
            foreach (var row1 in rows1)
            {
                var row2Found = false;
                foreach (IScenarioDifferenceRow row2 in rows2)
                {
                    if (row2.TableName == row1.TableName && row2.MUID == row1.MUID)
                    {
                        row2Found = true;
                        break;
                    }
                }
                if (!row2Found)
                {
                    rowsOnlyInScenario2.Add(row1);
                }
            }
            return rowsOnlyInScenario2;
        }

        /// <summary>
        /// Same cancellation as the scenario overload, applied to a single pair of alternatives.
        /// </summary>
        private List<IScenarioDifferenceRow> DeletedRows(Alternative alternative1, Alternative alternative2)
        {
            var rows1 = GetDeletedRowsRelativeToAlternative(alternative1, alternative2);
            var rows2 = GetDeletedRowsRelativeToAlternative(alternative2, alternative1);

            var rowsOnlyInAlternative2 = new List<IScenarioDifferenceRow>();
            foreach (var row1 in rows1)
            {
                var row2Found = false;
                foreach (IScenarioDifferenceRow row2 in rows2)
                {
                    if (row2.TableName == row1.TableName && row2.MUID == row1.MUID)
                    {
                        row2Found = true;
                        break;
                    }
                }
                if (!row2Found)
                {
                    rowsOnlyInAlternative2.Add(row1);
                }
            }
            return rowsOnlyInAlternative2;
        }

        private List<IScenarioDifferenceRow> RowsOnlyInScenario1(Scenario scenario1, Scenario scenario2)
        {
            var rowsOnlyInScenario1 = AddedRows(scenario1, scenario2);
            rowsOnlyInScenario1.AddRange(DeletedRows(scenario2, scenario1));
            return rowsOnlyInScenario1;
        }

        /// <summary>
        /// Mirrors RowsOnlyInAlternative2 with the sides swapped: rows added in alternative1, then
        /// rows deleted on alternative2's side.
        /// </summary>
        private List<IScenarioDifferenceRow> RowsOnlyInAlternative1(Alternative alternative1, Alternative alternative2)
        {
            var rowsOnlyInAlternative1 = AddedRowsInAlternative(alternative1, alternative2);
            var deletedRowsInAlternative2 = DeletedRows(alternative2, alternative1);
            rowsOnlyInAlternative1.AddRange(deletedRowsInAlternative2);
            return rowsOnlyInAlternative1;
        }

        /// <summary>
        /// A base scenario adds no rows, and groups used only by scenario2 are not visited.
        /// </summary>
        private List<IScenarioDifferenceRow> AddedRows(Scenario scenario1, Scenario scenario2)
        {
            var rows = new List<IScenarioDifferenceRow>();
            if (scenario1.IsBase)
            {
                return rows;
            }
            List<Alternative> allAlternatives1 = scenario1.Alternatives;
            foreach (Alternative alternative in allAlternatives1)
            {
                Alternative correspondingAlternative2 = GetAlternativeInGroup(scenario2, alternative.Group);
                rows.AddRange(AddedRowsInAlternative(alternative, correspondingAlternative2));
            }
            return rows;
        }

        /// <summary>
        /// Groups are matched by reference, not by name.
        /// </summary>
        private Alternative GetAlternativeInGroup(Scenario scenario, IAlternativeGroup group)
        {
            foreach (Alternative alternative2 in scenario.Alternatives)
            {
                if (ReferenceEquals(alternative2.Group, @group))
                {
                    return alternative2;
                }
            }
            return @group.BaseAlternative as Alternative;
        }

        /// <summary>
        /// Finds rows stored in alternative1's unshared chain whose MUID appears nowhere on
        /// alternative2's non-base chain. Nothing is reported when alternative1 is the base or lies
        /// on alternative2's chain, since alternative2 inherits all of it. Example: C and D both
        /// under B give the side-1 chain [C] and the side-2 chain [D, B]. A row inserted in C and
        /// stored in neither D nor B is reported with C's AltID.
        /// </summary>
        private List<IScenarioDifferenceRow> AddedRowsInAlternative(Alternative alternative1, Alternative alternative2)
        {
            var rows = new List<IScenarioDifferenceRow>();
            if (alternative1.IsBase)
            {
                return rows;
            }
            List<Alternative> allAlternatives2 = GetAllAlternativesIncludingParents(alternative2);
            if (allAlternatives2.Contains(alternative1))
            {
                return rows;
            }
            Alternative alternativeOfParent;
            List<Alternative> allAlternatives1 = GetChainOfAlternativesBackToAlternativeCollection(alternative1, allAlternatives2, out alternativeOfParent);
            // The empty list makes this the whole non-base chain of alternative2, including
            // ancestors it shares with alternative1.
            var alternativesTouched = GetChainOfAlternativesBackToAlternativeCollection(alternative2, new List<Alternative>(), out alternativeOfParent);
            foreach (string tableName in alternative1.Group.Tables)
            {
                var muidsInAlternative2Hash = new HashSet<ScenarioDifferenceRow>();
                foreach (Alternative singleAlternativeInGroup2 in alternativesTouched)
                {
                    AddMUIDsInAlternative(muidsInAlternative2Hash, tableName, singleAlternativeInGroup2.AltID);
                }
                var muidsInAlternative2 = new HashSet<string>(muidsInAlternative2Hash.Select(other => other.MUID));
                List<ScenarioDifferenceRow> muidsInAlternative1List = new List<ScenarioDifferenceRow>();
                foreach (Alternative singleAlternativeInGroup1 in allAlternatives1)
                {
                    AddMUIDsInAlternative(muidsInAlternative1List, tableName, singleAlternativeInGroup1.AltID);
                }
                var notDeletedMuidsInAlternative1List = new List<ScenarioDifferenceRow>();
                foreach (var row in muidsInAlternative1List)
                {
                    bool deleted = false;
                    foreach (Alternative singleAlternativeInGroup1 in allAlternatives1)
                    {
                        // A row is dropped if any alternative in alternative1's unshared chain
                        // recorded its deletion.
                        if (_deletionsPerAltid.ContainsKey(singleAlternativeInGroup1.AltID) && _deletionsPerAltid[singleAlternativeInGroup1.AltID].RowAlreadyIncluded(row) != null)
                        {
                            deleted = true;
                            break;
                        }
                    }
                    if (!deleted)
                    {
                        notDeletedMuidsInAlternative1List.Add(row);
                    }
                }
                foreach (var row in notDeletedMuidsInAlternative1List)
                {
                    // Matching is by MUID within the table, so the same row stored under any AltID
                    // on the other side cancels it.
                    if (!muidsInAlternative2.Contains(row.MUID))
                    {
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Compares two alternatives of the group with the given name. If either alternative is not
        /// found, the returned data keeps all three lists null rather than empty.
        /// RowsOnlyInScenario1 and RowsOnlyInScenario2 carry the alternative-1 and alternative-2
        /// sides.
        /// </summary>
        public ScenarioDifferenceData AlternativeDifferences(string alternativeGroupName, string alternativeId1, string alternativeId2)
        {
            var alternativeGroup = _scenarioManager.AlternativeGroups.Find(group => group.Name == alternativeGroupName);
            var alternative1 = _scenarioManager.FindAlternative(alternativeGroup, alternativeId1) as Alternative;
            var alternative2 = _scenarioManager.FindAlternative(alternativeGroup, alternativeId2) as Alternative;

            var data = new ScenarioDifferenceData();
            if (alternative1 != null && alternative2 != null)
            {
                data.ChangedFields = ChangedFieldsForAlternatives(alternative1, alternative2);

                data.RowsOnlyInScenario1 = RowsOnlyInAlternative1(alternative1, alternative2);
                data.RowsOnlyInScenario2 = RowsOnlyInAlternative2(alternative1, alternative2);
            }
            return data;
        } 
    }
}
