/*
 * Defines the table behaviour for curb inlet records, each running from one node to another. The
 * constructor lays out the column set. DoValidateRow checks node links, required values,
 * percentage ranges and type-dependent references, and records problems in validationInfo under
 * the row's MUID. CreateRowData builds a new record with default values and a short line geometry.
 * GetRow writes a record into the shared _currentRow string buffer; its two calculated columns
 * come from GetCalculatedInvertLevel and GetCalculatedSlope, which read the linked nodes from the
 * msm_Node table. Inserts are passed on to the data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Data.Common;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableColumnsDefinition;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Table of msm_CurbInlet records. The base class is named for a from node and a to node, which
    /// match the _FromNodeID and _ToNodeID columns defined here.
    /// </summary>
    public class MsmCurbInlet : BaseTableHasFromToNode<msm_CurbInlet>
    {
        public MsmCurbInlet()
        {
            _tableName = "msm_CurbInlet";

            // key is the third argument of each ColumnDefinition. Each reassignment below applies
            // to every column added after it, until the next reassignment.
            string key = Properties.Resources.DataTable_Identification;
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, key, DbType.String));
            _columns.Add(new ColumnDefinition("_FromNodeID", Properties.Resources.From_node, key, DbType.String));
            _columns.Add(new ColumnDefinition("_ToNodeID", Properties.Resources.To_node, key, DbType.String));
            _columns.Add(new ColumnDefinition("TypeNo", Properties.Resources.DataTable_Type, key, DbType.Int32, true, false, null));

            key = Properties.Resources.Geometry;
            _columns.Add(new ColumnDefinition("NoOfCurbInlets", Properties.Resources.MsmCurbInlet_Number_of_inlets, key, DbType.Int32));
            _columns.Add(new ColumnDefinition("OriWidth", Properties.Resources.Width, key, DbType.Double, eumItem.eumILength));
            _columns.Add(new ColumnDefinition("OriHeight", Properties.Resources.Height, key, DbType.Double, eumItem.eumILength));

            key = Properties.Resources.MsmCurbInlet_Hydraulic_properties;
            _columns.Add(new ColumnDefinition("InvertLevel", Properties.Resources.Invert_level, key, DbType.Double, eumItem.eumIElevation));
            // GetRow fills this column from GetCalculatedInvertLevel, not from a field of the
            // record.
            _columns.Add(new ColumnDefinition("CalculatedInvertLevel", Properties.Resources.MsmCurbInlet_Calculated_inver_level, key, DbType.Double, eumItem.eumIElevation,false,true, false, true));
            _columns.Add(new ColumnDefinition("Freeboard", Properties.Resources.MsmCurbInlet_Freeboard, key, DbType.Double, eumItem.eumILength));            
            _columns.Add(new ColumnDefinition("SlopeNo", Properties.Resources.MsmCurbInlet_SlopeNo, key, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("Slope", Properties.Resources.MsmCurbInlet_Slope, key, DbType.Double, eumItem.eumIPercentage));
            // GetRow fills this column from GetCalculatedSlope, not from a field of the record.
            _columns.Add(new ColumnDefinition("CalculatedSlope", Properties.Resources.MsmCurbInlet_Calculated_slope, key, DbType.Double, eumItem.eumIPercentage, false, true, false, true));
            _columns.Add(new ColumnDefinition("BlockageNo", Properties.Resources.MsmCurbInlet_BlockageNo, key, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("Blockage", Properties.Resources.MsmCurbInlet_Blockage, key, DbType.Double, eumItem.eumIPercentage));
            _columns.Add(new ColumnDefinition("DQrelationID", Properties.Resources.MsmCurbInlet_DQ_relation_ID, key, DbType.String));
            _columns.Add(new ColumnDefinition("CaptureID", Properties.Resources.MsmOnGradeTable_QQID, key, DbType.String));

            key = Properties.Resources.DataTable_Description;
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, key, DbType.String, 256));
            _columns.Add(new ColumnDefinition("Element_S", Properties.Resources.Status, key, ColumnEnumType.ElementStateType));
            _columns.Add(new ColumnDefinition("NetTypeNo", Properties.Resources.Network_type, key, ColumnEnumType.NetworkType));
            _columns.Add(new ColumnDefinition("AssetName", Properties.Resources.Asset_ID, key, DbType.String));
            _columns.Add(new ColumnDefinition("DataSource", Properties.Resources.MsmCurbInlet_Data_source, key, DbType.String));


            // Recorded after the last built-in column, so it holds the number of columns this
            // constructor defines.
            _columns.DefaultColumnCount = _columns.Count;
            // The buffer is sized to the column count at this point, so any new built-in column
            // must be added above this line or GetRow will index past the end.
            _currentRow.Data = new string[_columns.Count];
        }

        public override string TableDisplayName
        {
            get { return Properties.Resources.CurbInletTableDisplayName; }
        }


        public override string CreateUniqueMuid()
        {
            // Generated MUIDs carry the "CurbInlet_" prefix.
            return CreateUniqueMuid("CurbInlet_");
        }

       
        protected override bool DoValidateRow(IMUData row)
        {
            msm_CurbInlet inlet = row as msm_CurbInlet;
            // A row of any other type is reported as valid and not checked further.
            if (inlet == null)
            {
                return true;
            }

            // Problems are keyed by column name. The checks below never add the same key twice,
            // because Add would throw on a duplicate.
            Dictionary<string, string> validationProblems = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(inlet._FromNodeID))
                validationProblems.Add("_FromNodeID", Properties.Resources.Node_ID_should_not_be_empty);
            else
            {
                // When _nodeIds is set, node existence is tested against that collection;
                // otherwise each ID is looked up in the msm_Node table. The same choice is made
                // for the to node.
                var fromNodeFound = _nodeIds == null
                    ? _dataTables["msm_Node"].IsMUIDExist(inlet._FromNodeID)
                    : _nodeIds.Contains(inlet._FromNodeID);
                if (!fromNodeFound)
                    validationProblems.Add("_FromNodeID", Properties.Resources.NodeID_is_invalid);
            }

            if (string.IsNullOrEmpty(inlet._ToNodeID))
                validationProblems.Add("_ToNodeID", Properties.Resources.Node_ID_should_not_be_empty);
            else
            {
                var toNodeFound = _nodeIds == null
                    ? _dataTables["msm_Node"].IsMUIDExist(inlet._ToNodeID)
                    : _nodeIds.Contains(inlet._ToNodeID);
                if (!toNodeFound)
                    validationProblems.Add("_ToNodeID", Properties.Resources.NodeID_is_invalid);
            }

            if (inlet.OriWidth == null)
                validationProblems.Add("OriWidth", Properties.Resources.MsmCurbInlet_Should_not_be_null);
            if (inlet.OriHeight == null)
                validationProblems.Add("OriHeight", Properties.Resources.MsmCurbInlet_Should_not_be_null);
            if (inlet.InvertLevel == null)
                validationProblems.Add("InvertLevel", Properties.Resources.MsmCurbInlet_Should_not_be_null);
            if (inlet.Freeboard == null)
                validationProblems.Add("Freeboard", Properties.Resources.MsmCurbInlet_Should_not_be_null);
            // Slope is required only when SlopeNo is 1. For example, SlopeNo 0 with an empty Slope
            // passes.
            if (inlet.SlopeNo == 1 && inlet.Slope == null)
                validationProblems.Add("Slope", Properties.Resources.MsmCurbInlet_Should_not_be_null);
            if (inlet.BlockageNo == 1 && inlet.Blockage == null)
                validationProblems.Add("Blockage", Properties.Resources.MsmCurbInlet_Should_not_be_null);
                
            // When Slope is null, the lifted comparisons are false, so this range check adds no
            // second "Slope" entry after the null check above. The same holds for Blockage.
            if (inlet.SlopeNo == 1 && (inlet.Slope > 100 || inlet.Slope < 0))
                 validationProblems.Add("Slope", Properties.Resources.MsmCurbInlet_Value_must_between_0_100);
            if (inlet.BlockageNo == 1 && (inlet.Blockage > 100 || inlet.Blockage < 0))
                validationProblems.Add("Blockage", Properties.Resources.MsmCurbInlet_Value_must_between_0_100);


            // TypeNo 2 requires CaptureID to exist in msm_OnGrade. TypeNo 1 instead requires
            // DQrelationID to pass the ms_Tab lookup with the TypeNo, 13 arguments. For any other
            // TypeNo, neither reference is checked.
            if (inlet.TypeNo == 2 && !(DataTables["msm_OnGrade"].IsMUIDExist(inlet.CaptureID)))            
                validationProblems.Add("CaptureID", Properties.Resources.MsmCurbInlet_Invalid_Capture_ID);

            if (inlet.TypeNo == 1 &&  !(DataTables["ms_Tab"].IsMUIDExist(inlet.DQrelationID, "TypeNo",13)))
                 validationProblems.Add("DQrelationID", Properties.Resources.MsmCurbInlet_Invalid_DQRelation_ID);
                

            // Only a row that has problems is added to validationInfo, and it then returns false.
            if (validationProblems.Count > 0)
                validationInfo.Add(inlet.MUID, validationProblems);

            return validationProblems.Count == 0;
        }
       
        /// <summary>
        /// Uses newMuid when given, otherwise generates one. The record gets the current
        /// alternative's AltID and defaults for node IDs, type, slope mode, blockage mode and inlet
        /// count; other fields keep their initial values.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid ?? CreateUniqueMuid();
            Rectangle extent = CurrentMapExtent;
            double x = 0;
            double y = 0;
            // With no map extent, the line starts at (0, 0).
            if (extent != null)
            {
                x = extent.UpperRightPoint.X;
                y = extent.UpperRightPoint.Y;
            }  
            // A horizontal line of length 1 starting at the extent's upper-right corner. For
            // example, a corner at (500, 200) gives (500, 200) to (501, 200).
            List<Point2D> geometryPoints = new List<Point2D> { new Point2D(x, y), new Point2D(x + 1, y) };
            return new msm_CurbInlet
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBLinePoints(geometryPoints),
                _FromNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_FromNodeID"),
                _ToNodeID= AmeliaDefaultValues.GetDefaultValueString(_tableName, "_ToNodeID"),
                TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"),
                SlopeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SlopeNo"),
                BlockageNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "BlockageNo"),
                NoOfCurbInlets = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "NoOfCurbInlets")
            };
        }

        /// <summary>
        /// Returns the from node's invert level. The to node is not read. Returns null when
        /// _FromNodeID is empty or no msm_Node matches it.
        /// </summary>
        public double? GetCalculatedInvertLevel(msm_CurbInlet inlet)
        {
            IMUTable nodeTable = DataTables["msm_Node"];
            if (!string.IsNullOrEmpty(inlet._FromNodeID))
            {
                msm_Node fromNode = nodeTable.Get(inlet._FromNodeID) as msm_Node;
                if (fromNode != null)
                {
                    return fromNode.InvertLevel;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when either node ID is empty, either node is missing, or either invert
        /// level or the geometric length has no value.
        /// </summary>
        public double? GetCalculatedSlope(msm_CurbInlet inlet)
        {          
            IMUTable nodeTable = DataTables["msm_Node"];
            if (string.IsNullOrEmpty(inlet._FromNodeID) || string.IsNullOrEmpty(inlet._ToNodeID))
            { return null; }

            msm_Node fromNode = nodeTable.Get(inlet._FromNodeID) as msm_Node;
            msm_Node toNode = nodeTable.Get(inlet._ToNodeID) as msm_Node;

            if (toNode == null || fromNode == null)
            { return null; }

            double? fromInvertLevel = fromNode.InvertLevel;
            double? toInvertLevel = toNode.InvertLevel;
            double? length = GetGeometricLength(inlet);

            if (!toInvertLevel.HasValue || !fromInvertLevel.HasValue || !length.HasValue)
            { return null; }

            double deltaHeight = (double)fromInvertLevel.Value - (double)toInvertLevel.Value;
            double horizontalLength = (double)length.Value;
            // The absolute value makes the result the same whichever end is higher.
            double val = System.Math.Abs(deltaHeight / horizontalLength);
            // Scales the gradient angle so that 0 maps to 0 and a vertical drop maps to 100. For
            // example, a drop of 2 over a length of 2 gives atan(1) = π/4, which is 50. A zero
            // length with a nonzero drop gives an infinite ratio and therefore 100.
            double slope = 100 * ((System.Math.Atan(val)) / (System.Math.PI / 2));
            return slope;
        }

        /// <summary>
        /// When the MUID is not found, returns _currentRow without writing to it.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var mData = Get(muid) as msm_CurbInlet;
            if (mData == null)
                return _currentRow;
            _currentRow.MUID = mData.MUID;

            _currentRow.Data[_columns.GetIndex("MUID")] = mData.MUID;
            _currentRow.Data[_columns.GetIndex("_FromNodeID")] = mData._FromNodeID;
            _currentRow.Data[_columns.GetIndex("_ToNodeID")] = mData._ToNodeID;
            _currentRow.Data[_columns.GetIndex("CaptureID")] = mData.CaptureID;
            _currentRow.Data[_columns.GetIndex("DQrelationID")] = mData.DQrelationID;
            _currentRow.Data[_columns.GetIndex("Description")] = mData.Description;
            _currentRow.Data[_columns.GetIndex("DataSource")] = mData.DataSource;
            _currentRow.Data[_columns.GetIndex("AssetName")] = mData.AssetName;

            // Code-valued and count fields are written with Convert.ToString, without going
            // through their column definitions.
            _currentRow.Data[_columns.GetIndex("SlopeNo")] = Convert.ToString(mData.SlopeNo);
            _currentRow.Data[_columns.GetIndex("BlockageNo")] = Convert.ToString(mData.BlockageNo);
            _currentRow.Data[_columns.GetIndex("Element_S")] = Convert.ToString(mData.Element_S);
            _currentRow.Data[_columns.GetIndex("NetTypeNo")] = Convert.ToString(mData.NetTypeNo);
            _currentRow.Data[_columns.GetIndex("NoOfCurbInlets")] = Convert.ToString(mData.NoOfCurbInlets);
            _currentRow.Data[_columns.GetIndex("TypeNo")] = Convert.ToString(mData.TypeNo);

            // Quantity columns are formatted through the ColumnDefinition built in the
            // constructor, which carries that column's eumItem quantity type.
            var column = "Slope";
            _currentRow.Data[_columns.GetIndex(column)] = ((ColumnDefinition)_columns[column]).GetValueInUserUnitAsString(mData.Slope);

            column = "OriWidth";
            _currentRow.Data[_columns.GetIndex(column)] = ((ColumnDefinition)_columns[column]).GetValueInUserUnitAsString(mData.OriWidth);

            column = "OriHeight";
            _currentRow.Data[_columns.GetIndex(column)] = ((ColumnDefinition)_columns[column]).GetValueInUserUnitAsString(mData.OriHeight);

            column = "Blockage";
            _currentRow.Data[_columns.GetIndex(column)] = ((ColumnDefinition)_columns[column]).GetValueInUserUnitAsString(mData.Blockage);

            column = "InvertLevel";
            _currentRow.Data[_columns.GetIndex(column)] = ((ColumnDefinition)_columns[column]).GetValueInUserUnitAsString(mData.InvertLevel);

            column = "Freeboard";
            _currentRow.Data[_columns.GetIndex(column)] = ((ColumnDefinition)_columns[column]).GetValueInUserUnitAsString(mData.Freeboard);
            
            // Both calculated columns are recomputed from the node table on every call, so they
            // follow later changes to the nodes.
            column = "CalculatedInvertLevel";
            _currentRow.Data[_columns.GetIndex(column)] = ((ColumnDefinition)_columns[column]).GetValueInUserUnitAsString(GetCalculatedInvertLevel(mData));
            column = "CalculatedSlope";
            _currentRow.Data[_columns.GetIndex(column)] = ((ColumnDefinition)_columns[column]).GetValueInUserUnitAsString(GetCalculatedSlope(mData));

            // The base class fills any columns beyond the built-in ones.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element selects the typed MultiInsert overload, so data must not be empty,
            // since First throws on an empty sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_CurbInlet);
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The cast throws if msmData is not an msm_CurbInlet.
            var typedData = (msm_CurbInlet)msmData;
            _dataTables.DataSourceBase.Insert(typedData, ref command);
        }

    }
}
