/*
 * Manages weir records of type msm_Weir, each linked to a from node and a to node. The constructor
 * registers the columns under identification, geometry, regulation and description groups.
 * CreateRowData builds a new weir from per-column defaults, with a one-unit line placed at the
 * upper-right corner of the current map extent. GetRow formats a stored record into the shared
 * string buffer, converting measured values to the user's unit, and DoValidateRow checks node
 * references and type-dependent fields, storing per-column messages in validationInfo. GetKcValue
 * follows a weir's node into msm_Node and msm_LossPar to pick a loss coefficient.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.Modeling;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmWeirTable : BaseTableHasFromToNode<global::LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.msm_Weir>, IMSMWeirTable
    {
        public MsmWeirTable()
        {
            _tableName = "msm_Weir";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID,
                Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("_FromNodeID", Resources.From_node,
                Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("_ToNodeID", Resources.To_node,
                Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("TypeNo", Resources.DataTable_Type, Resources.Geometry, DbType.Int32,
                true));

            _columns.Add(new ColumnDefinition("CrestLevel", Resources.MsmWeirTable_Crest_Level,
                Resources.Geometry, DbType.Double, eumItem.eumIElevation, false, false, false, false));

            _columns.Add(new ColumnDefinition("Coeff", Resources.Coefficient, Resources.Geometry, DbType.Double,
                eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("CrestWidth", Resources.MsmWeirTable_Crest_Width,
                Resources.Geometry, DbType.Double, eumItem.eumILocation, false, false, false, false));

            _columns.Add(new ColumnDefinition("AngleNo", Resources.MsmWeirTable_Orientation, Resources.Geometry,
                DbType.Int32, true));

            _columns.Add(new ColumnDefinition("QHID", Resources.MsmWeirTable_QHID, Resources.Geometry, DbType.String,
                eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("WeirCrestID", Resources.MsmWeirTable_Weir_Crest_ID,
                Resources.Geometry, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("ControlTypeNo", Resources.Control_Type, Resources.Regulation,
                DbType.Int32, true));

            _columns.Add(new ColumnDefinition("FlapNo", Resources.Flap_Type, Resources.Regulation, DbType.Int32, true));

            _columns.Add(new ColumnDefinition("MaxCrestLevel", Resources.MsmWeirTable_MaxCrestLevel,
                Resources.Regulation, DbType.Double, eumItem.eumIWaterLevel, false, false, false, false));

            _columns.Add(new ColumnDefinition("MinCrestLevel", Resources.MsmWeirTable_MinCrestLevel,
                Resources.Regulation, DbType.Double, eumItem.eumIWaterLevel, false, false, false, false));

            _columns.Add(new ColumnDefinition("MaxCrestLevelIncreaseSpeed",
                Resources.MsmWeirTable_MaxCrestLevelIncreaseSpeed, Resources.Regulation, DbType.Double,
                eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("MaxCrestLevelDecreaseSpeed",
                Resources.MsmWeirTable_MaxCrestLevelDecreaseSpeed, Resources.Regulation, DbType.Double,
                eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("SHAPE_Length", Resources.MsmWeirTable_Shape_length,
                Resources.DataTable_Misc, DbType.Double, eumItem.eumILocation, false, false, false, false));

            _columns.Add(new ColumnDefinition("DataSource", Resources.MsmWeirTable_Data_Source,
                Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("AssetName", Resources.Asset_ID,
                Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("Element_S", Resources.Status,
                Resources.DataTable_Description, 1));

            _columns.Add(new ColumnDefinition("NetTypeNo", Resources.Network_type,
                Resources.DataTable_Description, 4));

            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description,
                Resources.DataTable_Description, DbType.String, 255, false, false, null));

            // Marks the end of the built-in columns and sizes the row buffer to them, one string
            // slot per column in the order added above.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.MsmWeirTableDescription; }
        }

        public override string TableDisplayName
        {
            get { return Resources.WeirTableDisplayName; }
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Weir_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();

            // The extent is read once into a local so the null check and both coordinate reads see
            // the same value.
            var currentMapExtent = CurrentMapExtent;
            double x = 0;
            double y = 0;
            // With no map extent the new line starts at the origin, running from (0,0) to (1,0).
            if (currentMapExtent != null)
            {
                x = currentMapExtent.UpperRightPoint.X;
                y = currentMapExtent.UpperRightPoint.Y;
            }

            // Two points one unit apart along X; for an upper-right corner at (100, 50) the line
            // runs from (100, 50) to (101, 50), encoded as WKB below.
            var coordinates = new List<Point2D> {new Point2D(x, y), new Point2D(x + 1, y)};
            // Every attribute comes from AmeliaDefaultValues, keyed by this table's name and the
            // column name; Coupled2D is filled too, though no column is registered for it, so
            // GetRow never shows it.
            return new msm_Weir
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBLinePoints(coordinates),
                _FromNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_FromNodeID"),
                _ToNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_ToNodeID"),
                QHID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "QHID"),
                WeirCrestID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "WeirCrestID"),
                TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"),
                AngleNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "AngleNo"),
                Coeff = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Coeff"),
                CrestLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "CrestLevel"),
                CrestWidth = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "CrestWidth"),
                MaxCrestLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxCrestLevel"),
                MinCrestLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MinCrestLevel"),
                MaxCrestLevelIncreaseSpeed =
                    AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxCrestLevelIncreaseSpeed"),
                MaxCrestLevelDecreaseSpeed =
                    AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxCrestLevelDecreaseSpeed"),
                ControlTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ControlTypeNo"),
                FlapNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "FlapNo"),
                Coupled2D = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Coupled2D"),
                Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description"),
                DataSource = AmeliaDefaultValues.GetDefaultValueString(_tableName, "DataSource"),
                AssetName = AmeliaDefaultValues.GetDefaultValueString(_tableName, "AssetName"),
                Element_S = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Element_S"),
                NetTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "NetTypeNo")
            };
        }

        public List<string> GetQHFunctionStrings()
        {
            // Builds the filter text "TypeNo = 6" with the invariant culture.
            string filter = string.Format(CultureInfo.InvariantCulture, "{0} = {1}",
                new object[] {"TypeNo", 6});

            // The query reads MUIDs from the ms_Tab table, not from the weir table, keeping the
            // rows that match the TypeNo filter.
            List<string> stringsWhereAndOrdered =
                _dataTables.DataSourceBase.GetStringsWhereAndOrdered("ms_Tab", "MUID",
                    filter, (string) null, true, false, null);
            return stringsWhereAndOrdered;
        }

        public double? GetKcValue(string weirMuid)
        {
            string otherNodeId;
            string nodeId;
            // Only the second out value is used afterwards; if it is null or empty no node can be
            // looked up and the method returns null.
            GetToFromNodesID(weirMuid, out otherNodeId, out nodeId);
            if (string.IsNullOrEmpty(nodeId))
            {
                return null;
            }

            double? kcValue = null;
            // The node's LossParNo and LossParID decide where the coefficient is read from;
            // LossParID names a row in msm_LossPar.
            int? lossParNo = _dataTables["msm_Node"].GetInt(nodeId, "LossParNo");
            string lossParId = _dataTables["msm_Node"].GetString(nodeId, "LossParID");
            int? lossTypeNo;
            // An OutletShapeNo of 2 on the loss parameter row, or a LossParNo of 0 on the node,
            // takes Coeff from msm_LossPar and skips the node-level loss types.
            if (_dataTables["msm_LossPar"].GetInt(lossParId, "OutletShapeNo") == 2 ||
                lossParNo == 0)
            {
                kcValue = _dataTables["msm_LossPar"].GetDouble(lossParId, "Coeff", true);
                return kcValue;
            }

            // A LossParNo of 1 reads the coefficient from the node itself, chosen by LossTypeNo;
            // any LossParNo other than 0 or 1 falls through and returns null.
            if (lossParNo == 1)
            {
                lossTypeNo = _dataTables["msm_Node"].GetInt(nodeId, "LossTypeNo");
                // lossType is only used inside the null check below, so the default of 0 never
                // picks a branch.
                int lossType = lossTypeNo.GetValueOrDefault();
                if (lossTypeNo != null)
                {
                    switch (lossType)
                    {
                        // LossTypeNo 1 returns LossCoeffKm and 2 returns LossCoeffContraction, for
                        // example a node with LossParNo 1 and LossTypeNo 2 yields its
                        // LossCoeffContraction value.
                        case 1:
                            kcValue = _dataTables["msm_Node"].GetDouble(nodeId, "LossCoeffKm", true);
                            return kcValue;
                        case 2:
                            kcValue = _dataTables["msm_Node"].GetDouble(nodeId, "LossCoeffContraction", true);
                            return kcValue;
                        case 3:
                            // Type 3 leaves the switch to read LossCoeffTotal after it.
                            break;
                        default:
                            // Any other loss type returns the still-null kcValue.
                            return kcValue;
                    }

                    kcValue = _dataTables["msm_Node"].GetDouble(nodeId, "LossCoeffTotal", true);
                }
            }

            // Reached with LossCoeffTotal for loss type 3, or with null when LossTypeNo is null or
            // LossParNo is neither 0 nor 1.
            return kcValue;
        }

        public override IRowData GetRow(string muid)
        {
            // The direct cast throws InvalidCastException if Get returns a non-null object of
            // another type.
            var row = (msm_Weir) Get(muid);
            if (row == null)
            {
                // A missing weir returns the buffer unchanged, still holding the previous row's
                // values.
                return _currentRow;
            }

            _currentRow.MUID = row.MUID;
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = row.MUID;

            index = _columns.GetIndex("_FromNodeID");
            _currentRow.Data[index] = row._FromNodeID;

            index = _columns.GetIndex("_ToNodeID");
            _currentRow.Data[index] = row._ToNodeID;

            index = _columns.GetIndex("Description");
            _currentRow.Data[index] = row.Description;

            index = _columns.GetIndex("Coeff");
            // Coeff is written with Convert.ToString in the current culture and no unit
            // conversion; a null value becomes an empty string.
            _currentRow.Data[index] = Convert.ToString(row.Coeff);

            index = _columns.GetIndex("CrestLevel");
            // CrestLevel, CrestWidth, SHAPE_Length and the crest limits go through their column
            // definition, so the text is in the user's unit for that column's item type instead of
            // the stored value.
            _currentRow.Data[index] = ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.CrestLevel);

            index = _columns.GetIndex("CrestWidth");
            _currentRow.Data[index] = ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.CrestWidth);

            index = _columns.GetIndex("TypeNo");
            // Integer codes are written as plain numbers; a null code becomes an empty string.
            _currentRow.Data[index] = Convert.ToString(row.TypeNo);

            index = _columns.GetIndex("FlapNo");
            _currentRow.Data[index] = Convert.ToString(row.FlapNo);

            index = _columns.GetIndex("AngleNo");
            _currentRow.Data[index] = Convert.ToString(row.AngleNo);

            index = _columns.GetIndex("SHAPE_Length");
            _currentRow.Data[index] = ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.SHAPE_Length);

            index = _columns.GetIndex("MaxCrestLevel");
            _currentRow.Data[index] = ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.MaxCrestLevel);

            index = _columns.GetIndex("MinCrestLevel");
            _currentRow.Data[index] = ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.MinCrestLevel);

            index = _columns.GetIndex("MaxCrestLevelDecreaseSpeed");
            _currentRow.Data[index] =
                ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.MaxCrestLevelDecreaseSpeed);

            index = _columns.GetIndex("MaxCrestLevelIncreaseSpeed");
            _currentRow.Data[index] =
                ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.MaxCrestLevelIncreaseSpeed);

            index = _columns.GetIndex("QHID");
            _currentRow.Data[index] = row.QHID;

            index = _columns.GetIndex("WeirCrestID");
            _currentRow.Data[index] = row.WeirCrestID;

            index = _columns.GetIndex("ControlTypeNo");
            _currentRow.Data[index] = Convert.ToString(row.ControlTypeNo);

            index = _columns.GetIndex("DataSource");
            _currentRow.Data[index] = row.DataSource;

            index = _columns.GetIndex("AssetName");
            _currentRow.Data[index] = row.AssetName;

            index = _columns.GetIndex("Element_S");
            _currentRow.Data[index] = Convert.ToString(row.Element_S);

            index = _columns.GetIndex("NetTypeNo");
            _currentRow.Data[index] = Convert.ToString(row.NetTypeNo);

            // The buffer, now filled for every built-in column, is passed on for the user-defined
            // columns, and that result is returned.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // Unlike the as-cast in the status table, this cast throws InvalidCastException for a
            // record of another type.
            var weirData = (msm_Weir) msmData;
            _dataTables.DataSourceBase.Insert(weirData, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First throws on an empty sequence, so callers pass at least one weir; the first one,
            // cast with as, goes to the data source with the whole sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_Weir);
        }

        protected override bool DoValidateRow(IMUData rowData)
        {
            var data = rowData as msm_Weir;
            // Records that are not weirs are not checked and count as valid.
            if (data == null)
            {
                return true;
            }

            // Messages are keyed by column name; each key is added in at most one branch below, so
            // Dictionary.Add never meets a duplicate.
            var errors = new Dictionary<string, string>();

            // The from node is required, while the to node below is checked only when it is set.
            if (string.IsNullOrEmpty(data._FromNodeID))
            {
                errors.Add("_FromNodeID", Resources.Node_ID_should_not_be_empty);
            }
            else
            {
                // invalidMuid is true when the node is found, using the cached
                // BaseMuTable._nodeIds set when it exists and otherwise asking the msm_Node table.
                bool invalidMuid = BaseMuTable._nodeIds == null
                    ? _dataTables["msm_Node"].IsMUIDExist(data._FromNodeID)
                    : BaseMuTable._nodeIds.Contains(data._FromNodeID);
                if (!invalidMuid)
                {
                    errors.Add("_FromNodeID", Resources.NodeID_is_invalid);
                }
            }

            if (!string.IsNullOrEmpty(data._ToNodeID))
            {
                bool invalidMuid = BaseMuTable._nodeIds == null
                    ? _dataTables["msm_Node"].IsMUIDExist(data._ToNodeID)
                    : BaseMuTable._nodeIds.Contains(data._ToNodeID);
                if (!invalidMuid)
                {
                    errors.Add("_ToNodeID", Resources.NodeID_is_invalid);
                }
            }

            // Types 1 and 2 need a crest width above zero; a null width, or a width of 0, adds a
            // CrestWidth message.
            if ((data.TypeNo == 1 || data.TypeNo == 2) && (!data.CrestWidth.HasValue || data.CrestWidth <= 0))
            {
                errors.Add("CrestWidth", Resources.MsmWeirTable_Crest_width_must_be_large_than_0);
            }

            // Type 3 needs a QHID and type 4 a WeirCrestID; an empty string counts as missing.
            if (data.TypeNo == 3 && string.IsNullOrEmpty(data.QHID))
            {
                errors.Add("QHID", Resources.MsmWeirTable_QH_ID_should_not_be_empty);
            }

            if (data.TypeNo == 4 && string.IsNullOrEmpty(data.WeirCrestID))
            {
                errors.Add("WeirCrestID", Resources.MsmWeirTable_Weir_crest_ID_should_not_be_empty);
            }

            // Types 1 and 4 need a coefficient; only null fails here, so a Coeff of 0 passes.
            if ((data.TypeNo == 1 || data.TypeNo == 4) && data.Coeff == null)
            {
                errors.Add("Coeff", Resources.MsmWeirTable_Coeff_should_not_be_empty);
            }

            // For type 2 the AngleNo must be 1 or 2; a null AngleNo fails as well, because null
            // compares unequal to both.
            if (data.TypeNo == 2 && data.AngleNo != 1 && data.AngleNo != 2)
            {
                errors.Add("AngleNo", Resources.MsmWeirTable_Angle_should_only_have_value_1_or_90);
            }

            // validationInfo gets an entry under the weir's MUID only when at least one check
            // failed.
            if (errors.Count > 0)
            {
                validationInfo.Add(rowData.MUID, errors);
            }

            return errors.Count == 0;
        }
    }
}
