/*
 * Describes the pipe table: which columns it shows and their display names, categories, data types
 * and units; how a new pipe row gets default values and a short placeholder line; how a stored
 * pipe is turned into the string row buffer; and the rename and delete commands that also update
 * pump and valve rows through their _ToPipeID column. GetRow writes into _currentRow, one buffer
 * that every call reuses, so a caller sees whatever the last successful lookup put there. Rows are
 * checked for node ids, diameter and length before they count as valid. The constructor must add
 * every column before it fixes DefaultColumnCount and sizes the buffer, because GetRow writes by
 * column index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Represents the data of the mw_Pipe table.
    /// </summary>
    public class MwPipeTable : BaseTableHasFromToNode<mw_Pipe>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MwPipeTable()
        {
            // The table name is also the key for the default-value lookups and for the scenario
            // alternative lookup in CreateRowData, so it must match those sources exactly.
            _tableName = "mw_Pipe";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("_FromNodeID", Resources.From_node, Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("_ToNodeID", Resources.To_node, Resources.DataTable_Identification, DbType.String));
            // L, Diameter, Thickness, Inner_Diameter and Shape_Length carry a distance unit, which
            // is what lets GetRow convert them to the user's unit.
            _columns.Add(new ColumnDefinition("L", Resources.Length, Resources.Geometry, DbType.Double, eumItem.eumIDistance, false, false, false, false));
            _columns.Add(new ColumnDefinition("Diameter", Resources.MwPipeTable_Geometry_Diameter, Resources.Geometry, DbType.Double, eumItem.eumIDistance));
            _columns.Add(new ColumnDefinition("Thickness", Resources.MwPipeTable_Geometry_WallThickness, Resources.Geometry, DbType.Double, eumItem.eumIDistance));
            // Inner_Diameter and Shape_Length are not copied from fields of the pipe record;
            // GetRow works them out from Diameter, Thickness and the line geometry.
            _columns.Add(new ColumnDefinition("Inner_Diameter", "-", Resources.Geometry, DbType.Double, eumItem.eumIDistance, true, true, false, true));
            _columns.Add(new ColumnDefinition("Shape_Length", "-", Resources.Geometry, DbType.Double, eumItem.eumIDistance, true, true, false, true));
            _columns.Add(new ColumnDefinition("CVNo", Resources.MwPipeTable_CheckValve, Resources.Geometry, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("StatusNo", Resources.StatusNo, Resources.Geometry, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("Material", Resources.MwPipeTable_Hydraulics_Material, Resources.MwPipeTable_Hydraulics, DbType.String));
            _columns.Add(new ColumnDefinition("RCoeff", Resources.Roughness, Resources.MwPipeTable_Hydraulics, DbType.Double, eumItem.eumIRoughness));
            _columns.Add(new ColumnDefinition("LCoeff", Resources.LossCoefficient, Resources.MwPipeTable_Hydraulics, DbType.Double));
            _columns.Add(new ColumnDefinition("CDate", Resources.MwPipeTable_Date, Resources.MwPipeTable_Hydraulics, DbType.DateTime));
            _columns.Add(new ColumnDefinition("Coeff1", Resources.MwPipeTable_DemandCoeff_Coeff1, Resources.MwPipeTable_DemandCoeff, DbType.Double));
            _columns.Add(new ColumnDefinition("Coeff2", Resources.MwPipeTable_DemandCoeff_Coeff2, Resources.MwPipeTable_DemandCoeff, DbType.Double));
            _columns.Add(new ColumnDefinition("Coeff3", Resources.MwPipeTable_DemandCoeff_Coeff3, Resources.MwPipeTable_DemandCoeff, DbType.Double));
            _columns.Add(new ColumnDefinition("Coeff4", Resources.MwPipeTable_DemandCoeff_Coeff4, Resources.MwPipeTable_DemandCoeff, DbType.Double));
            _columns.Add(new ColumnDefinition("Bulk_Coeff", Resources.MwPipeTable_WaterQuality_BulkCoeff, Resources.Water_quality, DbType.Double));
            _columns.Add(new ColumnDefinition("Wall_Coeff", Resources.MwPipeTable_WaterQuality_WallCoeff, Resources.Water_quality, DbType.Double));
            _columns.Add(new ColumnDefinition("Asset", Resources.Asset_ID, Resources.DataTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("DataSource", Resources.DataTable_DataSource, Resources.DataTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("Element_S", Resources.Status, Resources.DataTable_Description, 5));
            _columns.Add(new ColumnDefinition("StreetName", Resources.MwTableDescription_StreetName, Resources.DataTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("GroupID", DbType.String, true));
            _columns.Add(new ColumnDefinition("PN", DbType.String, true));
            _columns.Add(new ColumnDefinition("PMapZone", DbType.String, true));
            _columns.Add(new ColumnDefinition("UserLno", DbType.Int32, true));
            // This is read after the last Add so it counts exactly the 29 columns declared above;
            // a column added before this line changes the count.
            _columns.DefaultColumnCount = _columns.Count;
            // The buffer has one slot per declared column, so every index that Columns.GetIndex
            // returns in GetRow falls inside it; a column added after this line would have no
            // slot.
            _currentRow.Data = new string[_columns.Count];
        }
        #endregion
        #region Overriden Methods (protected)

        /// <summary>
        /// Specific insert
        /// </summary>
        /// <param name="msmData"></param>
        /// <param name="command"></param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
        }

        /// <summary>
        /// Specific multi insert.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        /// <summary>
        /// Creates the muid for new feature based on the type of table it is called from
        /// </summary>
        /// <returns></returns>
        public override string CreateUniqueMuid()
        {
            // The prefix marks the new id as a pipe id; the base overload builds the id from it.
            return CreateUniqueMuid("Pipe_");
        }

        /// <summary>
        /// Creates a new mw_Pipe with default values.
        /// </summary>
        /// <param name="newMuid"></param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid)
        {
            // Only null triggers generation; an empty string passed by the caller is used as the
            // MUID unchanged.
            var muid = newMuid ?? CreateUniqueMuid();
            // The extent can be null, and then the new pipe starts at the origin (0, 0).
            var currentMapExtend = CurrentMapExtent;
            double x = 0;
            double y = 0;
            if (currentMapExtend != null)
            {
                x = currentMapExtend.UpperRightPoint.X;
                y = currentMapExtend.UpperRightPoint.Y;
            }
            // The placeholder line has two points one unit apart, going right from the extent's
            // upper-right corner; a corner at (500, 300) gives (500, 300) to (501, 300).
            var list = new List<SharedComponents.Point2D> { new SharedComponents.Point2D(x, y), new SharedComponents.Point2D(x + 1, y) };
            
            // AltID comes from the scenario manager's current alternative for this table, so the
            // new row belongs to the active alternative; most other fields are filled by
            // default-value lookups keyed by table name and column name.
            return new mw_Pipe
                       {
                           MUID = muid,
                           GeometryWKB = SharedComponents.GeoAPIHelper.GetWKBLinePoints(list),
                           AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                           _FromNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_FromNodeID"),
                           _ToNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_ToNodeID"),
                           Asset = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Asset"),
                           Bulk_Coeff = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Bulk_Coeff"),
                           CDate = new DateTime(2011, 1, 1),
                           Coeff1 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Coeff1"),
                           Coeff2 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Coeff2"),
                           Coeff3 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Coeff3"),
                           Coeff4 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Coeff4"),
                           CVNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "CVNo"),
                           DataSource = AmeliaDefaultValues.GetDefaultValueString(_tableName, "DataSource"),
                           Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description"),
                           Diameter = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Diameter"),
                           Element_S = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Element_S"),
                           GroupID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "GroupID"),
                           L = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "L"),
                           LCoeff = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LCoeff"),
                           Material = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Material"),
                           PMapZone = AmeliaDefaultValues.GetDefaultValueString(_tableName, "PMapZone"),
                           PN = AmeliaDefaultValues.GetDefaultValueString(_tableName, "PN"),
                           RCoeff = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "RCoeff"),
                           StatusNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "StatusNo"),
                           StreetName = AmeliaDefaultValues.GetDefaultValueString(_tableName, "StreetName"),
                           Thickness = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Thickness"),
                           UserLno = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "UserLno"),
                           Wall_Coeff = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Wall_Coeff"),
                       };
        }

        /// <summary>
        /// Get a row from the data source with the given muid.
        /// </summary>
        /// <param name="muid"></param>
        /// <returns></returns>
        public override IRowData GetRow(string muid)
        {
            // The cast throws if Get returns a record that is not an mw_Pipe; a null result passes
            // the cast and is handled below.
            var row = (mw_Pipe)Get(muid);
            // For an unknown MUID the buffer comes back unchanged, still holding the previous
            // row's values.
            if (row == null)
                return _currentRow;

            // Each value goes to the slot found by column name, so the order of these assignments
            // does not matter, but every name must match one added in the constructor.
            _currentRow.MUID = row.MUID;
            _currentRow.Data[Columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[Columns.GetIndex("Asset")] = row.Asset;
            // Convert.ToString formats the number with the current culture, and gives an empty
            // string for a null value.
            _currentRow.Data[Columns.GetIndex("Bulk_Coeff")] = Convert.ToString(row.Bulk_Coeff);
            _currentRow.Data[Columns.GetIndex("CDate")] = Convert.ToString(row.CDate);
            _currentRow.Data[Columns.GetIndex("Coeff1")] = Convert.ToString(row.Coeff1);
            _currentRow.Data[Columns.GetIndex("Coeff2")] = Convert.ToString(row.Coeff2);
            _currentRow.Data[Columns.GetIndex("Coeff3")] = Convert.ToString(row.Coeff3);
            _currentRow.Data[Columns.GetIndex("Coeff4")] = Convert.ToString(row.Coeff4);
            _currentRow.Data[Columns.GetIndex("CVNo")] = Convert.ToString(row.CVNo);
            _currentRow.Data[Columns.GetIndex("DataSource")] = row.DataSource;
            _currentRow.Data[Columns.GetIndex("Description")] = row.Description;
            // Diameter, L and Thickness are converted to the user's unit and rounded to 4
            // decimals; the other numeric columns are written as stored, with no unit conversion.
            _currentRow.Data[Columns.GetIndex("Diameter")] = ((ColumnDefinition)Columns["Diameter"]).GetValueInUserUnitAsString(row.Diameter, 4);
            _currentRow.Data[Columns.GetIndex("Element_S")] = Convert.ToString(row.Element_S);
            _currentRow.Data[Columns.GetIndex("_FromNodeID")] = row._FromNodeID;
            _currentRow.Data[Columns.GetIndex("GroupID")] = row.GroupID;
            _currentRow.Data[Columns.GetIndex("L")] = ((ColumnDefinition)Columns["L"]).GetValueInUserUnitAsString(row.L, 4);
            _currentRow.Data[Columns.GetIndex("LCoeff")] = Convert.ToString(row.LCoeff);
            _currentRow.Data[Columns.GetIndex("Material")] = row.Material;
            _currentRow.Data[Columns.GetIndex("PMapZone")] = row.PMapZone;
            _currentRow.Data[Columns.GetIndex("PN")] = row.PN;
            _currentRow.Data[Columns.GetIndex("RCoeff")] = Convert.ToString(row.RCoeff);
            _currentRow.Data[Columns.GetIndex("StatusNo")] = Convert.ToString(row.StatusNo);
            _currentRow.Data[Columns.GetIndex("StreetName")] = row.StreetName;
            _currentRow.Data[Columns.GetIndex("Thickness")] = ((ColumnDefinition)Columns["Thickness"]).GetValueInUserUnitAsString(row.Thickness, 4);
            _currentRow.Data[Columns.GetIndex("_ToNodeID")] = row._ToNodeID;
            _currentRow.Data[Columns.GetIndex("UserLno")] = Convert.ToString(row.UserLno);
            _currentRow.Data[Columns.GetIndex("Wall_Coeff")] = Convert.ToString(row.Wall_Coeff);

            // Inner diameter is shown as Diameter minus the wall on both sides, e.g. 0.2 and 0.01
            // give 0.18, converted with 3 decimals.
            _currentRow.Data[Columns.GetIndex("Inner_Diameter")] = ((ColumnDefinition)Columns["Inner_Diameter"]).GetValueInUserUnitAsString(row.Diameter - 2 * row.Thickness, 3);
            // GetShapeLength returns null when a node id is empty or the geometry cannot be
            // decoded into points; that null is what goes into the conversion, with 3 decimals.
            _currentRow.Data[Columns.GetIndex("Shape_Length")] = ((ColumnDefinition)Columns["Shape_Length"]).GetValueInUserUnitAsString(GetShapeLength(row), 3);
            // Values for any columns beyond the declared ones are filled in by the base before the
            // buffer is returned.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #endregion
        #region Properties (public)

        /// <summary>
        /// Get the description of the table.
        /// </summary>
        /// <returns></returns>
        public override string Description
        {
            // The text comes from the resource file, so it follows the UI language.
            get { return Resources.MwPipeTableDescription; }
        }

        /// <summary>
        /// Gets the TableDisplayName of the table.
        /// </summary>
        public override string TableDisplayName
        {
            get { return Resources.PipeTableDisplayName; }
        }

        /// <summary>
        /// Get the set value command for the given muid, column and newValue.
        /// </summary>
        /// <param name="muid"></param>
        /// <param name="column"></param>
        /// <param name="newValue"></param>
        /// <param name="coalescingValue">the value store in the row before this command is executed for the first time. Can not be null.</param>
        /// <returns></returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A null or empty MUID gives no command at all, not even the base one.
            if (string.IsNullOrEmpty(muid))
                return null;

            IDBCommand command = null;
            switch (column)
            {
                case "MUID":
                    // For rename muid. 

                    // We need to check if it is not yet exists if the new muids to avoid  possible concurrency problems with incorrect e.g.
                    // we have two objects with the Muids 18 and 100
                    // if we rename 18 to 100 - it will rename both muids of the row 100 and 18
                    if (IsMUIDExist(newValue))
                        break;
                    // Pumps and valves keep the pipe's MUID in their _ToPipeID column, so these
                    // references are handed to RenameMuid to rename along with the pipe.
                    var dependencies = new Dictionary<string, IEnumerable<string>>
                                        {
                                            {"mw_Valve", new[] {"_ToPipeID"}},
                                            {"mw_Pump", new[] {"_ToPipeID"}}
                                        };
                    command = new DataTableCommands.RenameMuid(this, muid, newValue, dependencies);
                                        
                    break;
            }

            // Any column other than MUID, and any MUID change that built no rename command, is
            // handled by the base implementation.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Get the delete command for the given muid.
        /// </summary>
        /// <param name="muid"></param>
        /// <returns></returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // Pipes have no child tables here; pumps and valves are given as parent tables, linked
            // through their _ToPipeID column.
            var childTables = new Dictionary<string, IEnumerable<string>>();
            var parentTables = new Dictionary<string, IEnumerable<string>>
                                   {
                                       {"mw_Pump", new[] {"_ToPipeID"}},
                                       {"mw_Valve", new[] {"_ToPipeID"}}
                                   };
            // The single delete returns the cascade command itself, while the multi delete wraps
            // its cascade in a CommandGroup.
            var cascadeCommand = new DataTableCommands.DeleteCascade(this, muid, childTables, null, parentTables);

            return cascadeCommand;
        }

        /// <summary>
        /// Get a multi delete command of all the given muids.
        /// </summary>
        /// <param name="muids"></param>
        /// <returns></returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // A null or empty list gives no command.
            if (muids == null || muids.Count == 0)
                return null;
            // The group contains just one command, the cascade that covers all the given MUIDs.
            var commandGroup = new DataTableCommands.CommandGroup(_dataTables, true);
            var childTables = new Dictionary<string, IEnumerable<string>>();
            var parentTables = new Dictionary<string, IEnumerable<string>>
                                   {
                                       {"mw_Pump", new[] {"_ToPipeID"}},
                                       {"mw_Valve", new[] {"_ToPipeID"}},
                                   };
            var cascadeCommand = new DataTableCommands.MultiDeleteCascade(this, muids, childTables, null, parentTables);
            commandGroup.Add(cascadeCommand);

            return commandGroup;
        }

        /// <summary>
        /// Method that check that a row is valid
        /// </summary>
        /// <param name="rowData"></param>
        protected override bool DoValidateRow(IMUData rowData)
        {
            // Rows of any other type are reported as valid without any checks.
            var pipeData = rowData as mw_Pipe;
            if (pipeData == null)
                return true;

            // validate here
            var feedback = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(pipeData._FromNodeID))
            {
                feedback.Add("_FromNodeID", Resources.Node_ID_should_not_be_empty);
            }
            else
            {
                // When the _nodeIds collection is present, the id is checked against it; otherwise
                // FromToNodeTable is asked for the node, and a null result means the id is not
                // valid.
                var validFromNodeId = _nodeIds == null ? FromToNodeTable(pipeData._FromNodeID) != null : _nodeIds.Contains(pipeData._FromNodeID);
                if (!validFromNodeId)
                    feedback.Add("_FromNodeID", Resources.NodeID_is_invalid);
            }
            
            if (string.IsNullOrEmpty(pipeData._ToNodeID))
            {
                feedback.Add("_ToNodeID", Resources.Node_ID_should_not_be_empty);
            }
            else
            {
                // The to node is checked the same way as the from node: an empty id and an unknown
                // id give different messages under the same key.
                var validToNodeId = _nodeIds == null ? FromToNodeTable(pipeData._ToNodeID) != null : _nodeIds.Contains(pipeData._ToNodeID);
                if (!validToNodeId)
                    feedback.Add("_ToNodeID", Resources.NodeID_is_invalid);
            }

            // Diameter must be set and above zero: null, 0 and -0.1 all fail, while 0.1 passes.
            if (pipeData.Diameter == null || pipeData.Diameter <= 0)
            {
                feedback.Add("Diameter", Resources.MwTableGeometry_Diameter_Invalid);
            }

            // Length is only rejected when it is negative; null and 0 both pass, so a pipe may
            // have no length set.
            if (pipeData.L != null && pipeData.L < 0)
            {
                feedback.Add("L", Resources.MwTableGeometry_Length_Invalid);
            }
            
            // Only rows that fail some check are recorded, keyed by MUID, with one message per
            // failing column.
            if (feedback.Count > 0)
                validationInfo.Add(rowData.MUID, feedback);

            // All checks run before this returns, so a row with an empty from node and a zero
            // diameter reports both problems together.
            return feedback.Count == 0;
        }
        #endregion

        /// <summary>
        /// Calculate the length for pipe from vertices.
        /// </summary>
        /// <param name="pipeData"></param>
        /// <returns></returns>
        private double? GetShapeLength(mw_Pipe pipeData)
        {
            double? length = null;
            // The length is only worked out when both ends are connected; otherwise the column
            // shows the converted null.
            if (string.IsNullOrEmpty(pipeData._FromNodeID) || string.IsNullOrEmpty(pipeData._ToNodeID))
                return length;

            // The line's points are decoded from the stored well-known binary geometry; if that
            // fails, the length stays null.
            var points = SharedComponents.GeoAPIHelper.GetLinePointsFromWKB(pipeData.GeometryWKB);
            if (points == null)
                return length;

            // The length is the one computed by the helper from the decoded points, in the units
            // of the geometry's coordinates.
            length = SharedComponents.GeoAPIHelper.GetGeomLengthFromPoints(points);
            return length;
        }
    }
}
