/*
 * Maps the msm_Node table to editable rows, new default records, network queries and edit commands
 * for network nodes. GetRow reads a stored node and fills one shared row buffer with display
 * strings. GetSetValueCommand turns edits of the MUID or coordinate cells into rename or move
 * commands and passes any other column to the base table. MoveNodeWithFromToAssociations moves a
 * node and gathers, per table, the geometries of connected edges, catchment connections and
 * connection lines that it recomputed. PrepareTableForValidation caches lookup IDs for
 * DoValidateRow, and CleanupTableForValidation drops them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.DataModule.Services.DataTables.SpecialDataTypes;
using LANNOLOR.Amelia.DataModule.SpecialNetworkOperations;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.SharedComponents.Dialogs;
using LANNOLOR.Amelia.SharedComponents.Events;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Math.Expression;
using GeoAPI.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Class MsmNodeTable.
    /// </summary>
    public class MsmNodeTable : BaseTableNetNode<msm_Node>,IMSMNodeTable
    {
        #region Private fields used for Validate-methods

        /// <summary>
        /// Basin geometry IDs (ms_Tab rows with TypeNo 31), cached by PrepareTableForValidation and
        /// checked by DoValidateRow; when it is null, each row queries the database instead.
        /// </summary>
        private HashSet<string> _geomIDs;

        /// <summary>
        /// MUIDs of the msm_LossPar table, cached for a validation run; when it is null,
        /// DoValidateRow fetches them again for every row.
        /// </summary>
        private HashSet<string> _lossParIDs;

        /// <summary>
        /// QH relation IDs (ms_Tab rows with TypeNo 6), cached for a validation run and cleared by
        /// CleanupTableForValidation.
        /// </summary>
        private HashSet<string> _outletQhiDs;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public MsmNodeTable()
        {
            // The table name is the key for every data-source query, default-value lookup and
            // alternative lookup in this class, so it has to match the database table exactly.
            _tableName = "msm_Node";
            // The order of these definitions fixes the column indexes that GetRow looks up with
            // GetIndex. Any column added here also needs a matching assignment in GetRow, or its
            // cell stays null. The third argument groups the columns under a category heading.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("GeomX", Resources.X_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true));
            _columns.Add(new ColumnDefinition("GeomY", Resources.Y_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true));
            _columns.Add(new ColumnDefinition("TypeNo", Resources.Node_type, Resources.Geometry, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("Diameter", Resources.MsmNodeTable_Diameter, Resources.Geometry, DbType.Double, eumItem.eumIDiameter, false, false));
            _columns.Add(new ColumnDefinition("GroundLevel", Resources.MsmNodeTable_Ground_level, Resources.Geometry, DbType.Double, eumItem.eumIElevation, false, false));
            _columns.Add(new ColumnDefinition("InvertLevel", Resources.Bottom_level, Resources.Geometry, DbType.Double, eumItem.eumIElevation, false, false));
            _columns.Add(new ColumnDefinition("GeometryID", Resources.MsmNodeTable_Basin_geometry, Resources.Geometry, DbType.String, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("CoverTypeNo", Resources.MsmNodeTable_Cover_type, Resources.MsmNodeTable_Cover, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("BufferPressure", Resources.MsmNodeTable_Buffer_pressure, Resources.MsmNodeTable_Cover, DbType.Double, eumItem.eumIElevation, false, false));
            _columns.Add(new ColumnDefinition("SpillCoef", Resources.MsmNodeTable_Spill_coefficient, Resources.MsmNodeTable_Cover, DbType.Double, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("InletControlNo", Resources.MsmNodeTable_Inlet_control_type, Resources.Flow_regulation, DbType.Int32,  true, false, null));
            _columns.Add(new ColumnDefinition("MaxInlet", Resources.MsmNodeTable_Max_inlet, Resources.Flow_regulation, DbType.Double, eumItem.eumIDischarge, false, false));
            _columns.Add(new ColumnDefinition("QHTypeNo", Resources.MsmNodeTable_Use_QH_relation, Resources.Flow_regulation, DbType.Int32,  true, false, null));
            _columns.Add(new ColumnDefinition("OutletQHID", Resources.MsmNodeTable_QH_relation, Resources.Flow_regulation, DbType.String, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("LossParID", Resources.MsmNodeTable_Head_loss, Resources.MsmNodeTable_Head_loss, DbType.String, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("LossParNo", Resources.MsmNodeTable_Loss_par_type, Resources.MsmNodeTable_Head_loss, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("LossTypeNo", Resources.MsmNodeTable_Loss_type, Resources.MsmNodeTable_Head_loss, DbType.Int32,true, false, null));
            _columns.Add(new ColumnDefinition("LossCoeffKm", Resources.MsmNodeTable_Loss_coefficent_Km, Resources.MsmNodeTable_Head_loss, DbType.Double, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("LossCoeffContraction", Resources.MsmNodeTable_Loss_coefficent_contraction, Resources.MsmNodeTable_Head_loss, DbType.Double, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("LossCoeffTotal", Resources.MsmNodeTable_Loss_coefficent_total, Resources.MsmNodeTable_Head_loss, DbType.Double, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("EffAreaNo", Resources.MsmNodeTable_Effect_flow_area, Resources.MsmNodeTable_Head_loss, DbType.Int32,  true, false, null));
            _columns.Add(new ColumnDefinition("PMTypeNo", Resources.MsmNodeTable_Pressure_type, Resources.MsmNodeTable_Pressure_node, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("PMLevel", Resources.MsmNodeTable_Tail_level, Resources.MsmNodeTable_Pressure_node, DbType.Double, eumItem.eumIElevation, false, false));
            _columns.Add(new ColumnDefinition("InfiltrationNo", Resources.MsmNodeTable_InfiltrationNo, Resources.MsmNodeTable__Soakaway, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("InitialWL", Resources.Initial_water_level, Resources.MsmNodeTable__Soakaway, DbType.Double, eumItem.eumIElevation, false, false));
            _columns.Add(new ColumnDefinition("InfConstValue", Resources.MsmNodeTable_InfConstValue, Resources.MsmNodeTable__Soakaway, DbType.Double, eumItem.eumIInfiltration, false, false));
            _columns.Add(new ColumnDefinition("KfsSide", Resources.MsmNodeTable_KfsSide, Resources.MsmNodeTable__Soakaway, DbType.Double, eumItem.eumIInfiltration, false, false));
            _columns.Add(new ColumnDefinition("PorosityFill", Resources.MsmNodeTable_PorosityFill, Resources.MsmNodeTable__Soakaway, DbType.Double, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("KfsBottomNo", Resources.MsmNodeTable_KfsBottomNo, Resources.MsmNodeTable__Soakaway, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("KfsBottom", Resources.MsmNodeTable_KfsBottom, Resources.MsmNodeTable__Soakaway, DbType.Double, eumItem.eumIInfiltration, false, false));
            _columns.Add(new ColumnDefinition("DataSource", Resources.MsmNodeTable_Data_source, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("AssetName", Resources.Asset_ID, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false));
            _columns.Add(new ColumnDefinition("SubModelNo", Resources.Model, Resources.DataTable_Description, 3));
            _columns.Add(new ColumnDefinition("CriticalLevel", Resources.MsmNodeTable_Critical_level, Resources.DataTable_Description, DbType.Double, eumItem.eumIElevation, false, false));
            _columns.Add(new ColumnDefinition("Element_S", Resources.Status, Resources.DataTable_Description, 1));
            _columns.Add(new ColumnDefinition("NetTypeNo", Resources.Network_type, Resources.DataTable_Description, 4));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, 255));
            // Recorded after every built-in column has been added, so the default columns can be
            // told apart from user-defined columns that may be appended later.
            _columns.DefaultColumnCount = _columns.Count;
            // The shared row buffer gets one string cell per defined column, and GetRow overwrites
            // it on each call. It has to be sized after the last Add, or GetRow would write past
            // the end of the array.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        ///     Checks if a special type of node exist, if <paramref name="typeNoes" /> hasn't any items, all kind of type node will
        ///     find.
        /// </summary>
        /// <param name="nodeId">The node identifier.</param>
        /// <param name="typeNoes">The type no to find.</param>
        public bool IsSpecialTypeNodeExist(string nodeId, params int[] typeNoes)
        {
            // A null or empty ID never matches a node, so the method answers false without
            // querying.
            if (string.IsNullOrEmpty(nodeId))
                return false;

            // With no type filter, any node with this MUID counts, and the plain existence check
            // is enough.
            if (typeNoes == null || !typeNoes.Any())
                return IsMUIDExist(nodeId);

            // Builds the IN list by hand. For typeNoes {1, 2} the builder holds "1 ,2 ," and after
            // the last character is removed it holds "1 ,2 ", so the filter becomes "TypeNo IN (1
            // ,2 )". Only integers are appended, so the text needs no escaping.
            var typesString = new StringBuilder();
            foreach (var type in typeNoes)
            {
                typesString.Append(type.ToString(CultureInfo.InvariantCulture) + " ,");
            }

            typesString.Remove(typesString.Length - 1, 1); //remove the last comma;

            var whereState = string.Format(CultureInfo.InvariantCulture, "{0} IN ({1})", "TypeNo", typesString);

            // Fetches the MUIDs of every node of the listed types and then checks membership in
            // memory. The cost grows with the number of matching nodes, not with a single-row
            // lookup.
            var nodes = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, "MUID", whereState);

            return nodes.Contains(nodeId);
        }

        /// <summary>
        /// Generates a new unique ID (MUID) for this element type
        /// </summary>
        /// <returns>The generated ID</returns>
        public override string CreateUniqueMuid()
        {
            // Only the prefix is chosen here; the base class generates the unique suffix.
            return CreateUniqueMuid("Node_");
        }

        /// <summary>
        /// Gets a dictionary of MIKE URBAN IDs and a derived field of node type MSM_Node (GeomX, GeomY)
        /// <para>Example of usage: GetMuidAndDerivedFieldWhereOrder("GeomX"); returns dictionary of GeomX values and their corresponding MIKE URBAN IDs</para> 
        /// <para>Example of usage: GetMuidAndDerivedFieldWhereOrder("GeomY"); returns dictionary of GeomY values and their corresponding MIKE URBAN IDs</para> 
        /// </summary>
        /// <param name="derivedFieldToGet">The derived field to get.</param>
        /// <param name="whereExpression">The where expression.</param>
        /// <param name="orderField">The field to order by.</param>
        /// <param name="orderAsc">If true, order is ascending, else, descending.</param>
        public override Dictionary<string, object> GetMuidAndDerivedFieldWhereOrder(string derivedFieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            // An empty field name gives null rather than an empty dictionary, so callers have to
            // check for null.
            if (String.IsNullOrEmpty(derivedFieldToGet))
            {
                return null;
            }
            // GeomX and GeomY are not stored columns, so they are derived from each node's point
            // geometry, with the same filter and ordering passed through to the geometry query.
            if (derivedFieldToGet == "GeomX" || derivedFieldToGet == "GeomY")
            {
                var tempResult = new Dictionary<string, object>();
                var muidGeometries = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereExpression, orderField, orderAsc);
                foreach (var muidGeometry in muidGeometries)
                {
                    byte[] geometryWKB = muidGeometry.Value;
                    // A single node without geometry makes the whole call return null, and the
                    // values already collected for earlier nodes are discarded.
                    if (geometryWKB == null)
                    {
                        return null;
                    }
                    // When the WKB holds something other than a point, the cast yields null and
                    // that node is still listed, with a null coordinate.
                    IPoint geometryPoint = _wkbReader.Read(geometryWKB) as IPoint;
                    double? tempDouble = null;
                    if (geometryPoint != null)
                    {
                        tempDouble = (derivedFieldToGet == "GeomX") ? geometryPoint.X : geometryPoint.Y;
                    }
                    tempResult.Add(muidGeometry.Key, tempDouble);
                }
                return tempResult;
            }
            // Every other derived field is resolved by the base table.
            return base.GetMuidAndDerivedFieldWhereOrder(derivedFieldToGet, whereExpression, orderField, orderAsc);

        }

        /// <summary>
        /// Gets a row of data from a table.
        /// </summary>
        /// <param name="muid">The MUID.</param>
        /// <returns>IRowData.</returns>
        public override IRowData GetRow(string muid)
        {
            // When no node has this MUID, the shared buffer is returned unchanged, so it still
            // holds the values from whichever row the previous call loaded.
            msm_Node data = (msm_Node)Get(muid, false, false, -1);
            if (data == null)
                return _currentRow;

            // Decodes the stored WKB into the point used for the two coordinate cells below.
            Point2D pt = GeoAPIHelper.GetPointFromWKB(data.GeometryWKB);
            _currentRow.MUID = data.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = data.MUID;
            // GetPointFromWKB already gives the coordinates in the user's unit, so they are only
            // formatted, in the current culture that GetSetValueCommand parses. A node without a
            // readable point leaves both coordinate cells null.
            _currentRow.Data[_columns.GetIndex("GeomX")] = pt == null ? null : string.Format(CultureInfo.CurrentCulture, "{0}", pt.X);
            _currentRow.Data[_columns.GetIndex("GeomY")] = pt == null ? null : string.Format(CultureInfo.CurrentCulture, "{0}", pt.Y);
            // Measured quantities go through their column definition, which converts the stored
            // value into the user's unit and formats it. The code columns below are formatted with
            // Convert.ToString, which turns a null boxed value into an empty string instead of
            // null.
            _currentRow.Data[_columns.GetIndex("Diameter")] = ((ColumnDefinition)_columns["Diameter"]).GetValueInUserUnitAsString(data.Diameter);
            _currentRow.Data[_columns.GetIndex("GroundLevel")] = ((ColumnDefinition)_columns["GroundLevel"]).GetValueInUserUnitAsString(data.GroundLevel);
            _currentRow.Data[_columns.GetIndex("InvertLevel")] = ((ColumnDefinition)_columns["InvertLevel"]).GetValueInUserUnitAsString(data.InvertLevel);
            _currentRow.Data[_columns.GetIndex("CriticalLevel")] = ((ColumnDefinition)_columns["CriticalLevel"]).GetValueInUserUnitAsString(data.CriticalLevel);
            // TypeNo decides which checks DoValidateRow applies: 1 needs a diameter, 2 needs a
            // basin geometry ID, and both need levels.
            _currentRow.Data[_columns.GetIndex("TypeNo")] = Convert.ToString(data.TypeNo);
            _currentRow.Data[_columns.GetIndex("GeometryID")] = data.GeometryID;
            _currentRow.Data[_columns.GetIndex("InletControlNo")] = ((ColumnDefinition)_columns["InletControlNo"]).GetValueInUserUnitAsString(data.InletControlNo);
            _currentRow.Data[_columns.GetIndex("MaxInlet")] = ((ColumnDefinition)_columns["MaxInlet"]).GetValueInUserUnitAsString(data.MaxInlet);
            _currentRow.Data[_columns.GetIndex("CoverTypeNo")] = Convert.ToString(data.CoverTypeNo);
            _currentRow.Data[_columns.GetIndex("BufferPressure")] = ((ColumnDefinition)_columns["BufferPressure"]).GetValueInUserUnitAsString(data.BufferPressure);
            _currentRow.Data[_columns.GetIndex("SpillCoef")] = ((ColumnDefinition)_columns["SpillCoef"]).GetValueInUserUnitAsString(data.SpillCoef);
            _currentRow.Data[_columns.GetIndex("QHTypeNo")] = Convert.ToString(data.QHTypeNo);
            _currentRow.Data[_columns.GetIndex("OutletQHID")] = data.OutletQHID;
            _currentRow.Data[_columns.GetIndex("LossParID")] = data.LossParID;
            _currentRow.Data[_columns.GetIndex("LossParNo")] = Convert.ToString(data.LossParNo);
            _currentRow.Data[_columns.GetIndex("LossTypeNo")] = Convert.ToString(data.LossTypeNo);
            _currentRow.Data[_columns.GetIndex("LossCoeffKm")] = ((ColumnDefinition)_columns["LossCoeffKm"]).GetValueInUserUnitAsString(data.LossCoeffKm);
            _currentRow.Data[_columns.GetIndex("LossCoeffContraction")] = ((ColumnDefinition)_columns["LossCoeffContraction"]).GetValueInUserUnitAsString(data.LossCoeffContraction);
            _currentRow.Data[_columns.GetIndex("LossCoeffTotal")] = ((ColumnDefinition)_columns["LossCoeffTotal"]).GetValueInUserUnitAsString(data.LossCoeffTotal);
            _currentRow.Data[_columns.GetIndex("EffAreaNo")] = Convert.ToString(data.EffAreaNo);
            _currentRow.Data[_columns.GetIndex("PMTypeNo")] = Convert.ToString(data.PMTypeNo);
            _currentRow.Data[_columns.GetIndex("PMLevel")] = ((ColumnDefinition)_columns["PMLevel"]).GetValueInUserUnitAsString(data.PMLevel);
            _currentRow.Data[_columns.GetIndex("InfiltrationNo")] = Convert.ToString(data.InfiltrationNo);
            _currentRow.Data[_columns.GetIndex("InitialWL")] = ((ColumnDefinition)_columns["InitialWL"]).GetValueInUserUnitAsString(data.InitialWL);
            _currentRow.Data[_columns.GetIndex("InfConstValue")] = ((ColumnDefinition)_columns["InfConstValue"]).GetValueInUserUnitAsString(data.InfConstValue);
            _currentRow.Data[_columns.GetIndex("KfsSide")] = ((ColumnDefinition)_columns["KfsSide"]).GetValueInUserUnitAsString(data.KfsSide);
            _currentRow.Data[_columns.GetIndex("PorosityFill")] = ((ColumnDefinition)_columns["PorosityFill"]).GetValueInUserUnitAsString(data.PorosityFill);
            _currentRow.Data[_columns.GetIndex("KfsBottomNo")] = Convert.ToString(data.KfsBottomNo);
            _currentRow.Data[_columns.GetIndex("KfsBottom")] = ((ColumnDefinition)_columns["KfsBottom"]).GetValueInUserUnitAsString(data.KfsBottom);
            _currentRow.Data[_columns.GetIndex("DataSource")] = data.DataSource;
            _currentRow.Data[_columns.GetIndex("AssetName")] = data.AssetName;
            _currentRow.Data[_columns.GetIndex("SubModelNo")] = Convert.ToString(data.SubModelNo);
            _currentRow.Data[_columns.GetIndex("Element_S")] = Convert.ToString(data.Element_S);
            _currentRow.Data[_columns.GetIndex("NetTypeNo")] = Convert.ToString(data.NetTypeNo);
            _currentRow.Data[_columns.GetIndex("Description")] = data.Description;
            // Adds the values of any user-defined columns beyond DefaultColumnCount and returns
            // the same shared row instance.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The cast throws InvalidCastException for anything that is not an msm_Node. The data
            // source receives the caller's command by reference, so it can create or reuse it.
            msm_Node data = (msm_Node)msmData;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element only tells the data source which record type to write, so the
            // sequence has to be non-empty (First throws on an empty one) and hold msm_Node items.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_Node);
        }

        /// <summary>
        /// Localised texts shown for this table in the user interface.
        /// </summary>
        public override string Description => Resources.MsmNodeTableDescription;

        public override string TableDisplayName => Resources.NodeTableDisplayName;
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID is used as given. Otherwise a fresh "Node_" ID is generated.
            var id = newMuid ?? CreateUniqueMuid();
            
            // The location starts from the configured default GeomX/GeomY, or 0 when none is set.
            // When a map extent is known, its upper-right corner replaces both values, so a new
            // node is placed at the visible map corner and not at the configured default.
            var extent = CurrentMapExtent;
            var x = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomX") ?? 0;
            var y = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomY") ?? 0;

            if (extent != null)
            {
                x = extent.UpperRightPoint.X;
                y = extent.UpperRightPoint.Y;        
            }

            // The new node belongs to the scenario alternative that is current for this table.
            // Every attribute comes from the configured defaults, including the 2D coupling
            // fields, which have no column in this table's grid.
            return new msm_Node()
            {
                MUID = id,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBPoint(new Point2D(x, y)),
                TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"),
                Diameter = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Diameter"),
                GroundLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GroundLevel"),
                InvertLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InvertLevel"),
                CriticalLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "CriticalLevel"),
                LossCoeffKm = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "LossCoeffKm"),
                LossCoeffContraction = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "LossCoeffContraction"),
                LossCoeffTotal = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "LossCoeffTotal"),
                PMLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "PMLevel"),
                MaxInlet = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxInlet"),
                CoverTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "CoverTypeNo"),
                BufferPressure = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "BufferPressure"),
                SpillCoef = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "SpillCoef"),
                InletControlNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "InletControlNo"),
                QHTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "QHTypeNo"),
                GeometryID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "GeometryID"),
                OutletQHID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "OutletQHID"),
                LossParID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "LossParID"),
                LossParNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LossParNo"),
                LossTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LossTypeNo"),
                EffAreaNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "EffAreaNo"),
                PMTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "PMTypeNo"),
                Coupling_2D = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Coupling_2D"),
                MaxFlow_2D = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxFlow_2D"),
                QdH_2D = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "QdH_2D"),
                OrificeCoef_2D = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "OrificeCoef_2D"),
                CouplingMethod_2D = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "CouplingMethod_2D"),
                InletArea_2D = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InletArea_2D"),
                CrestWidth_2D = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "CrestWidth_2D"),
                ScaleFactor_2D = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ScaleFactor_2D"),
                Exponent_2D = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Exponent_2D"),
                InfiltrationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "InfiltrationNo"),
                KfsBottomNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "KfsBottomNo"),
                Element_S = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Element_S"),
                NetTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "NetTypeNo"),
                SubModelNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SubModelNo"),
                Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description"),
                AssetName = AmeliaDefaultValues.GetDefaultValueString(_tableName, "AssetName"),
                DataSource = AmeliaDefaultValues.GetDefaultValueString(_tableName, "DataSource")
            };
        }

        /// <summary>
        /// Moves the node with from to associations.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="newNode">The new node.</param>
        /// <param name="forceUpdateLinkBaseTableName">Name of the force update link base table.</param>
        /// <param name="forceUpdateLinkBaseMuid">The force update link base muid.</param>
        /// <returns>Dictionary{System.StringSystem.CollectionsGeneric.DictionarySystem.StringByte[]}[].</returns>
        public override Dictionary<string, Dictionary<string, byte[]>> MoveNodeWithFromToAssociations(
            string muid, Point2D newNode, string forceUpdateLinkBaseTableName = null, string forceUpdateLinkBaseMuid = null)
        {
            // The result maps a table name to the MUIDs whose geometry was changed, each with its
            // new WKB. The catchment, load-point and station maps are filled separately and added
            // at the end.
            Dictionary<string, Dictionary<string, byte[]>> affectedTableDic = new Dictionary<string, Dictionary<string, byte[]>>();
            Dictionary<string, byte[]> affectedCatchementDic = new Dictionary<string, byte[]>();
            Dictionary<string, byte[]> affectedBoundaryNodesDic = new Dictionary<string, byte[]>();
            Dictionary<string, byte[]> affectedStationsDic = new Dictionary<string, byte[]>();
            // A null or empty MUID or a null target point skips the move itself. A forced link
            // entry is still processed further down.
            if (!string.IsNullOrEmpty(muid) && newNode != null)
            {
                // A node that does not exist, or that is already at the target point, is not
                // moved, and its edges are not recomputed.
                var oldNode = GetPosition(muid);
                if (oldNode != null && !oldNode.Equals(newNode))
                {
                    // The node's position is updated first, so the edge tables can redraw their
                    // geometries toward the new location.
                    SetPosition(muid, newNode);
                    // Each from/to table moves the matching end vertex of the edges attached to
                    // this node and returns the edges it changed with their new geometries.
                    var pipeDic = ((IMUFromToNodesTable)_dataTables["msm_Link"]).UpdateGeometryOnNodeMove(muid, newNode);
                    var curbInletDic = ((IMUFromToNodesTable)_dataTables["msm_CurbInlet"]).UpdateGeometryOnNodeMove(muid, newNode);
                    var weirDic = ((IMUFromToNodesTable)_dataTables["msm_Weir"]).UpdateGeometryOnNodeMove(muid, newNode);
                    var valveDic = ((IMUFromToNodesTable)_dataTables["msm_Valve"]).UpdateGeometryOnNodeMove(muid, newNode);
                    var pumpDic = ((IMUFromToNodesTable)_dataTables["msm_Pump"]).UpdateGeometryOnNodeMove(muid, newNode);
                    var orificeDic = ((IMUFromToNodesTable)_dataTables["msm_Orifice"]).UpdateGeometryOnNodeMove(muid, newNode);
                    var catchmentDic = ((IMSMCatchConnTable)_dataTables["msm_CatchCon"]).UpdateGeometryOnNodeMove(muid, newNode);
                    // Load-point and station connection lines that end at the node are recomputed,
                    // using location kind 1 for this node.
                    var boundaryNodesDic = ((IConnectLineTable)_dataTables["msm_LoadPointConnection"]).UpdateGeomOnLocationObjMoved(muid, 1);
                    var stationsDic = ((IConnectLineTable)_dataTables["m_StationCon"]).UpdateGeomOnLocationObjMoved(muid, 1);

                    // Only tables that actually changed are listed, so an empty result means
                    // nothing moved.
                    if (pipeDic != null && pipeDic.Count > 0)
                        affectedTableDic.Add("msm_Link", pipeDic);
                    if (curbInletDic != null && curbInletDic.Count > 0)
                        affectedTableDic.Add("msm_CurbInlet", curbInletDic);
                    if (weirDic != null && weirDic.Count > 0)
                        affectedTableDic.Add("msm_Weir", weirDic);
                    if (valveDic != null && valveDic.Count > 0)
                        affectedTableDic.Add("msm_Valve", valveDic);
                    if (pumpDic != null && pumpDic.Count > 0)
                        affectedTableDic.Add("msm_Pump", pumpDic);
                    if (orificeDic != null && orificeDic.Count > 0)
                        affectedTableDic.Add("msm_Orifice", orificeDic);
                    if (catchmentDic != null && catchmentDic.Count > 0)
                        affectedCatchementDic = catchmentDic;
                    if (boundaryNodesDic != null && boundaryNodesDic.Count > 0)
                        affectedBoundaryNodesDic = boundaryNodesDic;
                    if (stationsDic != null && stationsDic.Count > 0)
                        affectedStationsDic = stationsDic;
                }
            }
            // A forced link-base entry is added with a null geometry so that the dependent updates
            // below also run for that edge, even when it did not move here or the node did not
            // move at all.
            if (!string.IsNullOrEmpty(forceUpdateLinkBaseTableName) && !string.IsNullOrEmpty(forceUpdateLinkBaseMuid))
            {
                if (affectedTableDic.ContainsKey(forceUpdateLinkBaseTableName))
                {
                    if (!affectedTableDic[forceUpdateLinkBaseTableName].ContainsKey(forceUpdateLinkBaseMuid))
                    {
                        affectedTableDic[forceUpdateLinkBaseTableName].Add(forceUpdateLinkBaseMuid, null);
                    }
                }
                else
                {
                    affectedTableDic.Add(forceUpdateLinkBaseTableName, new Dictionary<string, byte[]> { { forceUpdateLinkBaseMuid, null } });
                }
            }
            // Moving a link also moves what is attached along it, so catchment connections,
            // load-point connections and station connections are recomputed for every affected
            // link, including a forced one.
            if (affectedTableDic.ContainsKey("msm_Link"))
            {
                var catchmentTable = (IMSMCatchConnTable)_dataTables["msm_CatchCon"];
                foreach (var keyValue in affectedTableDic["msm_Link"])
                {
                    var tempCatchmentDic = catchmentTable.UpdateGeometryOnLinkEdit(keyValue.Key);
                    if (tempCatchmentDic != null)
                    {
                        foreach (var catchID in tempCatchmentDic)
                        {
                            affectedCatchementDic.Add(catchID.Key, catchID.Value);
                        }
                    }
                }
                var boundaryNodeTable = (IConnectLineTable)_dataTables["msm_LoadPointConnection"];
                foreach (var keyValue in affectedTableDic["msm_Link"])
                {
                    // Load-point connections that belong to a link are recomputed with location
                    // kinds 2 and 3.
                    var tempNodeDic = boundaryNodeTable.UpdateGeomOnLocationObjMoved(keyValue.Key, 2, 3);
                    if (tempNodeDic != null)
                    {
                        foreach (var nodeID in tempNodeDic)
                        {
                            affectedBoundaryNodesDic.Add(nodeID.Key, nodeID.Value);
                        }
                    }
                }
                var stationTable = (IConnectLineTable)_dataTables["m_StationCon"];
                foreach (var keyValue in affectedTableDic["msm_Link"])
                {
                    var tempNodeDic = stationTable.UpdateGeomOnLocationObjMoved(keyValue.Key, 2, 3);
                    if (tempNodeDic != null)
                    {
                        foreach (var nodeID in tempNodeDic)
                        {
                            affectedStationsDic.Add(nodeID.Key, nodeID.Value);
                        }
                    }
                }
            }
            // The other edge tables update only station connections. The kind number rises with
            // the position in this array: msm_Pump uses 3, msm_Weir 4, msm_Orifice 5 and msm_Valve
            // 6. Reordering the array changes which kind each table gets.
            string[] otherEdgeTableNames = new[] { "msm_Pump", "msm_Weir", "msm_Orifice", "msm_Valve" };
            int tag = 3;
            foreach (var tableName in otherEdgeTableNames)
            {
                if (affectedTableDic.ContainsKey(tableName))
                {
                    var stationTable = (IConnectLineTable)_dataTables["m_StationCon"];
                    foreach (var keyValue in affectedTableDic[tableName])
                    {
                        var tempNodeDic = stationTable.UpdateGeomOnLocationObjMoved(keyValue.Key, tag);
                        if (tempNodeDic != null && tempNodeDic.Count > 0)
                        {
                            foreach (var nodeID in tempNodeDic)
                            {
                                affectedStationsDic.Add(nodeID.Key, nodeID.Value);
                            }
                        }
                    }
                }
                tag++;
            }
            // The forced entry existed only to drive the updates above. It is removed so that the
            // caller does not receive a null geometry for it, and its table key stays even if it
            // is now empty.
            if (!string.IsNullOrEmpty(forceUpdateLinkBaseTableName) && !string.IsNullOrEmpty(forceUpdateLinkBaseMuid))
                affectedTableDic[forceUpdateLinkBaseTableName].Remove(forceUpdateLinkBaseMuid);
            // The connection maps are added last, after every source that fills them has run.
            if (affectedCatchementDic.Count > 0)
                affectedTableDic.Add("msm_CatchCon", affectedCatchementDic);
            if (affectedBoundaryNodesDic.Count > 0)
                affectedTableDic.Add("msm_LoadPointConnection", affectedBoundaryNodesDic);
            if (affectedStationsDic.Count > 0)
                affectedTableDic.Add("m_StationCon", affectedStationsDic);
            return affectedTableDic;
        }

        /// <summary>
        /// Gets the downstream links of the current node.
        /// </summary>
        /// <param name="nodeId">The node identifier.</param>
        public override List<string> GetDownstreamLinks(string nodeId)
        {
            // Returns the MUIDs of msm_Link rows whose _ToNodeID equals nodeId. Single quotes are
            // doubled to keep the ID inside the SQL string literal, and a null ID is formatted as
            // '' and matches rows with an empty _ToNodeID.
            var where = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", "_ToNodeID", nodeId?.Replace("'", "''"));
            var result = _dataTables.DataSourceBase.GetStringsWhereAndOrdered("msm_Link", "MUID", where);
            return result;
        }

        /// <summary>
        /// Gets the upstream links of the current node.
        /// </summary>
        /// <param name="nodeId">The node identifier.</param>
        public override List<string> GetUpstreamLinks(string nodeId)
        {
            // Returns the MUIDs of msm_Link rows whose _FromNodeID equals nodeId, with the same
            // quoting rule as the method above.
            var where = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", "_FromNodeID", nodeId?.Replace("'", "''"));
            var result = _dataTables.DataSourceBase.GetStringsWhereAndOrdered("msm_Link", "MUID", where);
            return result;
        }

        /// <summary>
        /// Gets the number of links connected to the current node.
        /// </summary>
        public long GetNumberofLinks(string nodeId)
        {
            // Counts rows where either end is this node. A link whose both ends are this node
            // satisfies the OR once and counts as one.
            var where = string.Format(CultureInfo.InvariantCulture, "{0} = '{2}' or {1} = '{2}'", "_ToNodeID", "_FromNodeID", nodeId?.Replace("'", "''"));
            var result = _dataTables.DataSource.GetNumberOfRows("msm_Link", where);
            return result;
        }

        /// <summary>
        /// Gets the number of other edges than links (pumps, weirs, valves, orifices, curbInlets) connected to the current node.
        /// </summary>
        public long GetNumberofOtherEdgesThanLinks(string nodeId)
        {
            // The same either-end filter is run against each of the five non-link edge tables, and
            // the five row counts are added together.
            var where = string.Format(CultureInfo.InvariantCulture, "{0} = '{2}' or {1} = '{2}'", "_ToNodeID", "_FromNodeID", nodeId?.Replace("'", "''"));
            var result = _dataTables.DataSource.GetNumberOfRows("msm_Pump", where);
            result += _dataTables.DataSource.GetNumberOfRows("msm_Weir", where);
            result += _dataTables.DataSource.GetNumberOfRows("msm_Valve", where);
            result += _dataTables.DataSource.GetNumberOfRows("msm_Orifice", where);
            result += _dataTables.DataSource.GetNumberOfRows("msm_CurbInlet", where);
            return result;
        }

        /// <summary>
        /// Gets the basin geometry ids.
        /// </summary>
        public List<string> GetBasinGeomIds()
        {
            // Lists the MUIDs of ms_Tab rows with TypeNo 31. DoValidateRow accepts only these as
            // the GeometryID of a type 2 node.
            var where = string.Format(CultureInfo.InvariantCulture, "{0} = 31", "TypeNo");
            var result = _dataTables.DataSourceBase.GetStringsWhereAndOrdered("ms_Tab", "MUID", where);
            return result;
        }

        /// <summary>
        /// Gets the qh relation out flow ids.
        /// </summary>
        public List<string> GetQhRelationIds()
        {
            // Lists the MUIDs of ms_Tab rows with TypeNo 6. DoValidateRow accepts only these as
            // OutletQHID when QHTypeNo is 1.
            var where = string.Format(CultureInfo.InvariantCulture, "{0} = 6", "TypeNo");
            var result = _dataTables.DataSourceBase.GetStringsWhereAndOrdered("ms_Tab", "MUID", where);
            return result;
        }

        #region ValidationMethods

        /// <summary>
        /// Loads the three lookup sets once before a validation run, so DoValidateRow can test
        /// membership in memory instead of querying for each row. The base preparation runs after
        /// the caches are filled.
        /// </summary>
        internal override void PrepareTableForValidation()
        {
            var tempID = GetBasinGeomIds();
            _geomIDs = new HashSet<string>();
            foreach (var s in tempID)
            {
                _geomIDs.Add(s);
            }
            var tempIds = _dataTables["msm_LossPar"].GetMUIDs();
            _lossParIDs = new HashSet<string>();
            foreach (var s in tempIds)
            {
                _lossParIDs.Add(s);
            }
            var tempIds2 = GetQhRelationIds();
            _outletQhiDs =  new HashSet<string>();
            foreach (var s in tempIds2)
            {
                _outletQhiDs.Add(s);
            }
            base.PrepareTableForValidation();
        }

        /// <summary>
        /// Dropping the caches makes any later DoValidateRow outside a prepared run query current
        /// data again.
        /// </summary>
        internal override void CleanupTableForValidation()
        {
            _geomIDs = null;
            _lossParIDs = null;
            _outletQhiDs = null;
            base.CleanupTableForValidation();
        }


        /// <summary>
        /// Fields Description:
        /// TypeNo: TypeNo = 1(circular manhole) --> diameter given and not negative
        /// TypeNo: TypeNo = 2(geometry manhole)--> GeometryID Not null  and (GeometryID)In MS_Tab(typeno 31)
        /// If TypeNo IN(1,2)
        /// GroundLevel,BottomLevel NotNull, bottomlevel smaller than GroundLevel
        /// LossParID--> LossParID NOTNULL and LossParID IN (select MUID From msm_LossPar)
        /// QHTypeNo==1--->OutletQHID NOTNUll AND OutletQHID IN (select MUID From MS_Tab where TypeNo=6)
        /// </summary>
        /// <param name="rowData">row data</param>
        /// <returns></returns>
       protected override bool DoValidateRow(IMUData rowData)
        {
            // A row that is not an msm_Node is not checked here and counts as valid.
            msm_Node node = rowData as msm_Node;
            if (node == null)
            {
                return true;
            }
            {
                // Collects one message per failing column. Dictionary.Add throws on a repeated
                // key, so each column may be added at most once per row.
                var tempDicInfo = new Dictionary<string, string>();
                // Type 1 needs a diameter: a missing or negative value fails, while 0 passes.
                if (node.TypeNo == 1)
                {
                    if (!node.Diameter.HasValue || node.Diameter < 0)
                    {
                        tempDicInfo.Add("Diameter", Resources.MsmNodeTable_Diameter_must_be_larger_than_0);
                    }
                }
                // Type 2 needs a GeometryID that names a basin geometry. A missing ID and an
                // unknown ID get different messages.
                if (node.TypeNo == 2)
                {
                    if (string.IsNullOrEmpty(node.GeometryID))
                    {
                        tempDicInfo.Add("GeometryID", Resources.MsmNodeTable_Geometry_ID_is_null);
                    }
                    else
                    {
                        // Uses the cached set during a prepared run, and otherwise queries the
                        // basin geometry IDs for this row.
                        var containsId = _geomIDs == null ? GetBasinGeomIds().Contains(node.GeometryID) : _geomIDs.Contains(node.GeometryID);
                        if (!containsId)
                            tempDicInfo.Add("GeometryID", Resources.MsmNodeTable_Geometry_ID_is_invalid);
                    }
                }
                // Both manhole types need ground and invert levels, with the invert below the
                // ground. For example, ground 10.0 with invert 10.0 fails, and invert 9.5 passes.
                if (node.TypeNo == 1 || node.TypeNo == 2)
                {
                    if (!node.GroundLevel.HasValue)
                    {
                        tempDicInfo.Add("GroundLevel", Resources.MsmNodeTable_Ground_level_must_be_given);
                    }
                    if (!node.InvertLevel.HasValue)
                    {
                        tempDicInfo.Add("InvertLevel", Resources.MsmNodeTable_Bottom_level_must_be_given);
                    }
                    // A lifted comparison is false when either level is null, so this message and
                    // the missing-level message for InvertLevel can never both be added.
                    if (node.InvertLevel >= node.GroundLevel)
                    {
                        tempDicInfo.Add("InvertLevel", Resources.MsmNodeTable_Bottom_level_must_be_smaller_than_ground_level);
                    }
                }

                // Every node, whatever its type, needs a LossParID that exists in msm_LossPar.
                if (string.IsNullOrEmpty(node.LossParID))
                {
                    tempDicInfo.Add("LossParID", Resources.MsmNodeTable_LossPar_ID_is_null);
                }
                else
                {
                    var containsId = _lossParIDs == null ? _dataTables["msm_LossPar"].GetMUIDs().Contains(node.LossParID) : _lossParIDs.Contains(node.LossParID);
                    if (!containsId)
                        tempDicInfo.Add("LossParID", Resources.MsmNodeTable_LossPar_ID_is_invalid);
                }
                // Only QHTypeNo 1 requires an outlet QH relation; any other value leaves
                // OutletQHID unchecked.
                if (node.QHTypeNo == 1)
                {
                    if (string.IsNullOrEmpty(node.OutletQHID))
                    {
                        tempDicInfo.Add("OutletQHID", Resources.MsmNodeTable_OutletQH_ID_is_null);
                    }
                    else
                    {
                        var containsId = _outletQhiDs == null ? GetQhRelationIds().Contains(node.OutletQHID) : _outletQhiDs.Contains(node.OutletQHID);
                        if (!containsId)
                            tempDicInfo.Add("OutletQHID", Resources.MsmNodeTable_OutletQH_ID_is_invalid);
                    }
                }

                // Messages are recorded under the row's MUID for the caller to show.
                if (tempDicInfo.Count > 0)
                {
                    validationInfo.Add(rowData.MUID, tempDicInfo);
                }
                // The base rules run only when this table's own checks found nothing, because &&
                // stops at the first false.
                return tempDicInfo.Count == 0 && base.DoValidateRow(rowData);
            }
        }

        #endregion

        /// <summary>
        /// Deleting a node without an ID is refused by returning no command.
        /// </summary>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            // Three maps are passed to DeleteCascade: tables and columns listed as
            // set-to-not-null, a TypeNo condition that applies to msm_CatchCon with the value 1,
            // and the node-reference columns of every table that can point at a node.
            Dictionary<string, IEnumerable<string>> setToNotNull = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_CatchCon",new[] {"NodeID"} },
                {"msm_LoadPointConnection", new[] {"LocationId"}},
                {"m_StationCon", new[] {"LocationId"} }
            };
            Dictionary<string, KeyValuePair<string, int[]>> conditionSetToNotNull = new Dictionary<string, KeyValuePair<string, int[]>>
            {
                {"msm_CatchCon", new KeyValuePair<string, int[]>("TypeNo",new []{1})}
            };

            // Each entry names the columns of that table that hold a node MUID. A table that can
            // reference a node but is not listed here is left out of the cascade.
            Dictionary<string, IEnumerable<string>> nulledWhenMoved = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_Link", new[] {"_FromNodeID", "_ToNodeID", "ControlNodeAID", "ControlNodeBID"}},
                {"msm_Weir", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_Pump", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_Orifice", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_Valve", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_CurbInlet", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_RTCSensor", new[] {"NodeLocationID"}},
                {"msm_BBoundary", new[] {"NodeID"}},
                {"msm_ADComponentIni",new[]{"NodeID"}},
                {"msm_LoadPoint", new[]{"NodeId"}},
                {"m_Station", new[]{"LocationID"}},
                {"msm_LTSJobStart", new[]{"LocationID"}},
                {"msm_LTSRunS", new[]{"LocationID"}},
                {"msm_LTSResultLocal", new[]{"StatLocation"}},
                {"msm_ECOLABTemplate",new[]{"NodeID"}}

            };

            // The command only describes the cascade; nothing is deleted until it is executed.
            var deleteCommand = new DeleteCascade(this, muid, setToNotNull, conditionSetToNotNull, nulledWhenMoved);
            return deleteCommand;
        }
        /// <summary>
        /// Builds the same three maps as GetDeleteCommand for a batch of MUIDs, so the two lists
        /// have to be edited together. An empty MUID is not filtered out here.
        /// </summary>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            Dictionary<string, IEnumerable<string>> setToNotNull = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_CatchCon",new[] {"NodeID"} },
                {"msm_LoadPointConnection", new[] {"LocationId"}},
                {"m_StationCon", new[] {"LocationId"} }
            };
            Dictionary<string, KeyValuePair<string, int[]>> conditionSetToNotNull = new Dictionary<string, KeyValuePair<string, int[]>>
            {
                {"msm_CatchCon", new KeyValuePair<string, int[]>("TypeNo",new []{1})}
            };

            Dictionary<string, IEnumerable<string>> nulledWhenMoved = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_Link", new[] {"_FromNodeID", "_ToNodeID", "ControlNodeAID", "ControlNodeBID"}},
                {"msm_Weir", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_Pump", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_Orifice", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_Valve", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_CurbInlet", new[] {"_FromNodeID", "_ToNodeID"}},
                {"msm_RTCSensor", new[] {"NodeLocationID"}},
                {"msm_BBoundary", new[] {"NodeID"}},
                {"msm_ADComponentIni",new[]{"NodeID"}},
                {"msm_LoadPoint", new[]{"NodeId"}},
                {"m_Station", new[]{"LocationID"}},
                {"msm_LTSJobStart", new[]{"LocationID"}},
                {"msm_LTSRunS", new[]{"LocationID"}},
                {"msm_LTSResultLocal", new[]{"StatLocation"}},
                {"msm_ECOLABTemplate",new[]{"NodeID"}}

            };

            var deleteCommand = new MultiDeleteCascade(this, muids, setToNotNull, conditionSetToNotNull, nulledWhenMoved);
            return deleteCommand;
        }


        /// <summary>
        /// Only MUID, GeomX and GeomY are handled here. When this switch produces no command, the
        /// edit goes to the base table's command.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))
                return null;


            IDBCommand cmd = null;
            double x, y;

            switch (column)
            {
                // A rename goes ahead only when the new MUID is not already used. Otherwise cmd
                // stays null and the base table handles the edit.
                case "MUID":
                    if (!IsMUIDExist(newValue))
                    {

                        // Lists every column that stores a node MUID, so RenameMuid can update the
                        // references along with the node. Unlike the delete maps, this list
                        // includes the catchment, load-point and station connection columns and
                        // leaves out msm_ECOLABTemplate.
                        Dictionary<string, IEnumerable<string>> nulledWhenMoved = new Dictionary<string, IEnumerable<string>>
                        {
                            {"msm_Link", new[] {"_FromNodeID", "_ToNodeID", "ControlNodeAID", "ControlNodeBID"}},
                            {"msm_Weir", new[] {"_FromNodeID", "_ToNodeID"}},
                            {"msm_Pump", new[] {"_FromNodeID", "_ToNodeID"}},
                            {"msm_Orifice", new[] {"_FromNodeID", "_ToNodeID"}},
                            {"msm_Valve", new[] {"_FromNodeID", "_ToNodeID"}},
                            {"msm_CurbInlet", new[] {"_FromNodeID", "_ToNodeID"}},
                            {"msm_RTCSensor", new[] {"NodeLocationID"}},
                            {"msm_BBoundary", new[] {"NodeID"}},
                            {"msm_ADComponentIni",new[]{"NodeID"}},
                            {"msm_CatchCon", new[]{"NodeID"}},
                            {"msm_LoadPoint", new[]{"NodeId"}},
                            {"msm_LoadPointConnection", new[] {"LocationId"}},
                            {"m_Station", new[]{"LocationID"}},
                            {"m_StationCon", new[] {"LocationId"} },
                            {"msm_LTSJobStart", new[]{"LocationID"}},
                            {"msm_LTSRunS", new[]{"LocationID"}},
                            {"msm_LTSResultLocal", new[]{"StatLocation"}}

                        };
                        cmd = new RenameMuid(this, muid, newValue, nulledWhenMoved);
                    }
                    break;
                // The text is parsed in the current culture, the same culture GetRow formats
                // coordinates with. Text that cannot be parsed throws InvalidDataException instead
                // of being ignored.
                case "GeomX":
                {
                    // Without a coalescing value, only X changes and Y is kept from the first
                    // point of the current geometry. For example, a node at (500, 200) with
                    // newValue "512.3" in an en-US culture moves to (512.3, 200).
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var originalGeometry = GetGeometry(muid);
                        var startPoint = originalGeometry[0];
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x))
                            cmd = new MoveNode(this, muid, new Point2D(x, startPoint.Y));
                        else
                            throw new InvalidDataException("The node coordinate X set to database is invalid");
                    }
                    else
                    {
                        // With a coalescing value, that value is the Y coordinate, so both axes
                        // are set in one move.
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x)
                            && double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                            cmd = new MoveNode(this, muid, new Point2D(x, y));
                        else
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                    }
                    
                }
                    break;
                // Mirrors the GeomX case: without a coalescing value, X is kept from the current
                // point; with one, the coalescing value is X and newValue is Y.
                case "GeomY":
                    {if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var originalGeometry = GetGeometry(muid);
                        var startPoint = originalGeometry[0];
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                            cmd = new MoveNode(this, muid, new Point2D(startPoint.X, y));
                        else
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                    }
                    else
                    {
                        if (double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x)
                            && double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                            cmd = new MoveNode(this, muid, new Point2D(x, y));
                        else 
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                    }
                }
                    break;


            }
            // Columns other than these three, and MUID edits where the new ID is already used,
            // fall through to the base table's command.
            return cmd ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
