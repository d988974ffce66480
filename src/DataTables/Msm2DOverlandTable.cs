/*
 * Describes the msm_2DOverland table's columns, moves its records into and out of the data source,
 * and shows one record at a time as a row of strings. The constructor builds the list of column
 * definitions in a fixed order. It also sizes the single shared _currentRow buffer to one slot per
 * column. Inserts, single or batched, are handed to _dataTables.DataSourceBase. GetRow looks up a
 * record by MUID and writes each property into _currentRow at its column's index, then lets the
 * base fill any user-defined columns. CreateRowData and CreateUniqueMuid produce new, empty
 * records with an MUID that carries this table's prefix.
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
    /// Specializes BaseTable for msm_2DOverland records, so Get(muid) in GetRow can be cast
    /// straight to that type.
    /// </summary>
    internal class Msm2DOverlandTable : BaseTable<msm_2DOverland>
    {
        /// <summary>
        /// Every column is added here, and the position of each Add sets its index. There are 48
        /// Adds, from MUID at index 0 to BoundaryIndentation at index 47. GetRow finds indices by
        /// column name, so reordering is harmless, but a name in GetRow must match its name here
        /// exactly.
        /// </summary>
        public Msm2DOverlandTable()
        {
            // This table name is handed to the base and names this record kind in storage.
            _tableName = "msm_2DOverland";

            // Held in a local so that every column after Model2DSelection passes the same resource
            // text as its third argument.
            var equationInput = Resources.DataTable_Misc;
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined));
            // This is the only column besides MUID with its own resource text in the third
            // argument; it is not shared with equationInput.
            _columns.Add(new ColumnDefinition("Model2DSelection",Resources.Msm2DOverlandTable_Model_2D,Resources.Msm2DOverlandTable_Selection_of_2D_model, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("CellRatio",Resources.Msm2DOverlandTable_Cell_ratio,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("FillMissingValue",Resources.Msm2DOverlandTable_Missing_value,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("MaxSearchRadius",Resources.Msm2DOverlandTable_Max_search_radius,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Model2DArea",Resources.Msm2DOverlandTable_Model_2D_area,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("ModelAreaLayerName",Resources.Msm2DOverlandTable_Model_layer_name,equationInput, DbType.String,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("LLX",Resources.Msm2DOverlandTable_LLX,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("LLY",Resources.Msm2DOverlandTable_LLY,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("URX",Resources.Msm2DOverlandTable_URX,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("URY",Resources.Msm2DOverlandTable_URY,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("LandValue",Resources.Msm2DOverlandTable_Land_value,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("HDEMSpecifiedValue",Resources.Msm2DOverlandTable_HDEM_specified_value,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("DryingDepth",Resources.Msm2DOverlandTable_Drying_depth,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("FloodingDepth",Resources.Msm2DOverlandTable_Flooding_depth,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("BedResistance",Resources.Msm2DOverlandTable_Bed_resistance,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("ConstantManning",Resources.Msm2DOverlandTable_Constant_manning,equationInput, DbType.Double,eumItem.eumIItemUndefined));            
            _columns.Add(new ColumnDefinition("EddyViscosity",Resources.Msm2DOverlandTable_Eddy_viscosity,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("EddyValue",Resources.Msm2DOverlandTable_Eddy_value,equationInput, DbType.Double,eumItem.eumIItemUndefined ));
            _columns.Add(new ColumnDefinition("EddyFormulation",Resources.Msm2DOverlandTable_Eddy_formulation,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("RainInclude",Resources.Msm2DOverlandTable_Rain_include,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("TimeSeriesFile",Resources.Msm2DOverlandTable_TimeSeries_file,equationInput, DbType.String,eumItem.eumIItemUndefined ));
            _columns.Add(new ColumnDefinition("DefaultCouplingArea",Resources.Msm2DOverlandTable_Default_coupling_area,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("SquareAreaCell",Resources.Msm2DOverlandTable_Square_area_cell,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("All2DRadius",Resources.Msm2DOverlandTable_All_2D_radius,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("AutoAlignCells",Resources.Msm2DOverlandTable_Auto_align_cells,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("DemRasterName",Resources.Msm2DOverlandTable_Dem_raster_name,equationInput, DbType.String,eumItem.eumIItemUndefined ));
            _columns.Add(new ColumnDefinition("GroundItemName",Resources.Msm2DOverlandTable_Ground_item_name,equationInput, DbType.String,eumItem.eumIItemUndefined ));
            _columns.Add(new ColumnDefinition("BedResistanceRasterName",Resources.Msm2DOverlandTable_Bed_resistance_raster_name,equationInput, DbType.String,eumItem.eumIItemUndefined ));
            _columns.Add(new ColumnDefinition("ManningNOItemName",Resources.Msm2DOverlandTable_Manning_item_name,equationInput, DbType.String,eumItem.eumIItemUndefined ));
            _columns.Add(new ColumnDefinition("ModelCellSize",Resources.Msm2DOverlandTable_Model_cell_size,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("SelectRaster",Resources.Msm2DOverlandTable_Select_raster,equationInput, DbType.String,eumItem.eumIItemUndefined ));
            _columns.Add(new ColumnDefinition("SpecifiedValue",Resources.Msm2DOverlandTable_Specified_value,equationInput, DbType.Double,eumItem.eumIItemUndefined ));
            // GroundItemUnit, ManningUnit and BRSpatiallyTypeNo use the other constructor
            // overload. It takes two flags and null instead of an eumItem value. GetRow still
            // formats them with GetValueInUserUnitAsString like the other Int32 columns.
            _columns.Add(new ColumnDefinition("GroundItemUnit",Resources.Msm2DOverlandTable_Ground_item_unit, equationInput,DbType.Int32,true,false,null));
            _columns.Add(new ColumnDefinition("ManningUnit",Resources.Msm2DOverlandTable_Manning_unit,equationInput,DbType.Int32,true,false,null));
            _columns.Add(new ColumnDefinition("BRApplyNo",Resources.Msm2DOverlandTable_BR_apply,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("BRSpatiallyTypeNo",Resources.Msm2DOverlandTable_BR_spatially_type, equationInput,DbType.Int32,true,false,null));
            _columns.Add(new ColumnDefinition("BROutside",Resources.Msm2DOverlandTable_BR_outside, equationInput,DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("WLConstant",Resources.Msm2DOverlandTable_WL_constant, equationInput,DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("WLApplyNo",Resources.Msm2DOverlandTable_WL_apply_no,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("WLSpatiallyTypeNo",Resources.Msm2DOverlandTable_WL_spatially_type,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("WLOutside",Resources.Msm2DOverlandTable_WL_outside,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("WLLayerName",Resources.Msm2DOverlandTable_WL_layer_name, equationInput,DbType.String,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("WLItemName",Resources.Msm2DOverlandTable_WL_item_name, equationInput,DbType.String,eumItem.eumIItemUndefined));
            // WLItemUnit is a String column, unlike the Int32 GroundItemUnit and ManningUnit.
            // GetRow therefore copies it as it is, without any formatting.
            _columns.Add(new ColumnDefinition("WLItemUnit",Resources.Msm2DOverlandTable_WL_item_unit,equationInput, DbType.String,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("WLConstantSpatiallyNo",Resources.Msm2DOverlandTable_WL_constant_spatially,equationInput, DbType.Int32,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("BoundaryWidth",Resources.Msm2DOverlandTable_Boundary_width,equationInput, DbType.Double,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("BoundaryIndentation",Resources.Msm2DOverlandTable_Boundary_indentation,equationInput, DbType.Double,eumItem.eumIItemUndefined )); 
            // Taken right after the last built-in Add, so it equals 48, the number of columns
            // defined in this constructor.
            _columns.DefaultColumnCount = _columns.Count;

            // One string slot per column, so 48 slots. This array belongs to the single
            // _currentRow object, which every GetRow call overwrites and returns.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Casts the record to msm_2DOverland and passes it, together with the caller's command, to
        /// the data source's Insert. The command is passed by ref, so the data source may replace
        /// it for the caller.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // If msmData is not an msm_2DOverland, the as cast yields null, and that null is what
            // gets passed on.
            var simData = msmData as msm_2DOverland;
            _dataTables.DataSourceBase.Insert(simData, ref command);
        }

        /// <summary>
        /// Builds one command for a whole batch of records and returns the data source's result to
        /// the caller.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The whole sequence is passed along with its first element, cast to msm_2DOverland.
            // On an empty sequence, First throws InvalidOperationException before the data source
            // is reached. If the first element is another type, the cast passes null.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_2DOverland);
        }

        /// <summary>
        /// Passes this table's MUID prefix to the base overload, which produces the unique
        /// identifier.
        /// </summary>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("overland2d_");
        }

        /// <summary>
        /// Creates a new, unsaved record with only its MUID set; all other properties keep their
        /// type defaults. It is not inserted here.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A null argument means "generate one". For example, CreateRowData() goes through
            // CreateUniqueMuid("overland2d_"), while CreateRowData("A1") keeps "A1" unchanged.
            var muid = newMuid ?? CreateUniqueMuid();
            var simData = new msm_2DOverland {MUID = muid};
            return simData;
        }

        /// <summary>
        /// Returns the shared _currentRow rather than a new object. A caller that keeps the result
        /// across two GetRow calls will see the second record's values in it.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            // The direct cast expects Get to return msm_2DOverland or null for this table's
            // records.
            var row = (msm_2DOverland)Get(muid);

            // When no record has this MUID, the buffer is returned untouched. It then still holds
            // the last record written, or all nulls if GetRow has never filled it.
            if (row == null)
                return _currentRow;
            // The MUID is kept both as the row's key property and, just below, in the MUID column
            // slot.
            _currentRow.MUID = row.MUID;


            // Each step below finds a column's index by name and writes that record property's
            // string into the matching Data slot.
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = row.MUID;

            // Numeric properties, both Int32 and Double, go through their own ColumnDefinition.
            // That is why the entry at the same index is cast back to ColumnDefinition.
            index = _columns.GetIndex("Model2DSelection");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.Model2DSelection);

            index = _columns.GetIndex("CellRatio");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.CellRatio);

            index = _columns.GetIndex("FillMissingValue");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.FillMissingValue);

            index = _columns.GetIndex("MaxSearchRadius");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.MaxSearchRadius);

            index = _columns.GetIndex("Model2DArea");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.Model2DArea);

            // String properties such as ModelAreaLayerName are copied as they are, with no unit
            // formatting. A null property leaves a null in the slot.
            index = _columns.GetIndex("ModelAreaLayerName");
            _currentRow.Data[index] = row.ModelAreaLayerName;

            // LLX, LLY, URX and URY are four separate Double columns, and each is formatted on its
            // own.
            index = _columns.GetIndex("LLX");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.LLX);

            index = _columns.GetIndex("LLY");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.LLY);

            index = _columns.GetIndex("URX");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.URX);

            index = _columns.GetIndex("URY");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.URY);

            index = _columns.GetIndex("LandValue");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.LandValue);

            index = _columns.GetIndex("HDEMSpecifiedValue");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.HDEMSpecifiedValue);

            index = _columns.GetIndex("DryingDepth");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.DryingDepth);

            index = _columns.GetIndex("FloodingDepth");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.FloodingDepth);

            index = _columns.GetIndex("BedResistance");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.BedResistance);

            index = _columns.GetIndex("ConstantManning");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.ConstantManning);
            
            index = _columns.GetIndex("EddyViscosity");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.EddyViscosity);

            index = _columns.GetIndex("EddyValue");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.EddyValue);

            index = _columns.GetIndex("EddyFormulation");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.EddyFormulation);

            index = _columns.GetIndex("RainInclude");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.RainInclude);

            // TimeSeriesFile is a string column and is copied directly, like the raster, item and
            // layer names further down.
            index = _columns.GetIndex("TimeSeriesFile");
            _currentRow.Data[index] = row.TimeSeriesFile;

            index = _columns.GetIndex("DefaultCouplingArea");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.DefaultCouplingArea);

            index = _columns.GetIndex("SquareAreaCell");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.SquareAreaCell);

            index = _columns.GetIndex("All2DRadius");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.All2DRadius);

            index = _columns.GetIndex("AutoAlignCells");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.AutoAlignCells);

            // The four name columns that follow (DemRasterName, GroundItemName,
            // BedResistanceRasterName, ManningNOItemName) are all strings and are copied directly.
            index = _columns.GetIndex("DemRasterName");
            _currentRow.Data[index] = row.DemRasterName;

            index = _columns.GetIndex("GroundItemName");
            _currentRow.Data[index] = row.GroundItemName;

            index = _columns.GetIndex("BedResistanceRasterName");
            _currentRow.Data[index] = row.BedResistanceRasterName;

            index = _columns.GetIndex("ManningNOItemName");
            _currentRow.Data[index] = row.ManningNOItemName;

            index = _columns.GetIndex("ModelCellSize");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.ModelCellSize);

            index = _columns.GetIndex("SelectRaster");
            _currentRow.Data[index] = row.SelectRaster;

            index = _columns.GetIndex("SpecifiedValue");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.SpecifiedValue);

            // These unit columns are Int32. They are formatted through GetValueInUserUnitAsString
            // even though they were built with the flag overload rather than an eumItem.
            index = _columns.GetIndex("GroundItemUnit");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.GroundItemUnit);

            index = _columns.GetIndex("ManningUnit");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.ManningUnit);

            index = _columns.GetIndex("BRApplyNo");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.BRApplyNo);

            index = _columns.GetIndex("BRSpatiallyTypeNo");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.BRSpatiallyTypeNo);

            index = _columns.GetIndex("BROutside");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.BROutside);

            index = _columns.GetIndex("WLConstant");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.WLConstant);

            index = _columns.GetIndex("WLApplyNo");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.WLApplyNo);

            index = _columns.GetIndex("WLSpatiallyTypeNo");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.WLSpatiallyTypeNo);

            index = _columns.GetIndex("WLOutside");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.WLOutside);

            index = _columns.GetIndex("WLLayerName");
            _currentRow.Data[index] = row.WLLayerName;

            index = _columns.GetIndex("WLItemName");
            _currentRow.Data[index] = row.WLItemName;

            // This slot receives the raw string for the String column WLItemUnit.
            index = _columns.GetIndex("WLItemUnit");
            _currentRow.Data[index] = row.WLItemUnit;

            // WLConstantSpatiallyNo is an Int32 column, so it is formatted the same way as the
            // other Int32 columns.
            index = _columns.GetIndex("WLConstantSpatiallyNo");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.WLConstantSpatiallyNo);

            index = _columns.GetIndex("BoundaryWidth");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.BoundaryWidth);

            // BoundaryIndentation is the last built-in column, at index 47. After it, every one of
            // the 48 slots filled by this method has been written.
            index = _columns.GetIndex("BoundaryIndentation");
            _currentRow.Data[index] = ((ColumnDefinition)(_columns[index])).GetValueInUserUnitAsString(row.BoundaryIndentation);

            // Once the built-in slots are set, the base fills any user-defined columns into the
            // same _currentRow and returns the row.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
