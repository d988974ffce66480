/*
 * Adapts stored msm_LIDcontrol records to a grid of string cells and builds the database commands
 * that change them. The constructor fixes the built-in columns, each with a label and a group, and
 * sizes the shared _currentRow buffer from that list. CreateRowData seeds a new record from
 * AmeliaDefaultValues, and GetRow loads a record by MUID and writes each field as text into that
 * same buffer. Inserts go to _dataTables.DataSourceBase. Delete, multi-delete and MUID-rename
 * commands all carry a cascade map that links this table to the LidID column of msm_LIDusage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Binds BaseTable to msm_LIDcontrol, so Get, insert and command plumbing come from the base
    /// while this class supplies columns, defaults and the field-to-cell mapping.
    /// </summary>
    internal class MsmLIDControl : BaseTable<msm_LIDcontrol>
    {
        #region Constructors

        public MsmLIDControl()
        {
            // The same name is the table key for every AmeliaDefaultValues lookup in
            // CreateRowData, so a change here changes which defaults new rows receive.
            _tableName = "msm_LIDcontrol";

            // Initialize grid columns
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, System.Data.DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            // The three Int32 code columns, LIDTypeNo, SFlowCalculationNo and DrainCapacityTypeNo,
            // use the shorter overload. They are also the only integer fields that CreateRowData
            // seeds from defaults.
            _columns.Add(new ColumnDefinition("LIDTypeNo", Resources.DataTable_Type, Resources.DataTable_Misc, System.Data.DbType.Int32, true));
            // Several unit items are integer codes cast to eumItem. The same code can be shared,
            // for example StorHt, SThick, PThick, Height, HOffset and DMThick all pass 110220.
            _columns.Add(new ColumnDefinition("StorHt", Resources.MsmLIDControl_Storage_depth, Resources.MsmLIDControl_Surface, System.Data.DbType.Double, (eumItem)110220, false, false, false, false));
            _columns.Add(new ColumnDefinition("VegFrac", Resources.MsmLIDControl_Vegetative_cover, Resources.MsmLIDControl_Surface, System.Data.DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Rough", Resources.MsmLIDControl_Surface_Roughness, Resources.MsmLIDControl_Surface, System.Data.DbType.Double, eumItem.eumIManningsM, false, false, false, false));
            _columns.Add(new ColumnDefinition("Slope", Resources.MsmLIDControl_Surface_Slope, Resources.MsmLIDControl_Surface, System.Data.DbType.Double, eumItem.eumISurfaceSlope, false, false, false, false));
            _columns.Add(new ColumnDefinition("Xslope", Resources.MsmLIDControl_Swale_side_slope, Resources.MsmLIDControl_Surface, System.Data.DbType.Double, (eumItem)100239, false, false, false, false));
            // Labels such as Thickness, Conductivity and Clogging factor are reused under
            // different groups (Soil, Pavement, Storage, Drainage mat), so only the group argument
            // tells those columns apart on screen.
            _columns.Add(new ColumnDefinition("SThick", Resources.MsmLIDControl_Thickness, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, (eumItem)110220, false, false, false, false));
            _columns.Add(new ColumnDefinition("Por", Resources.MsmLIDControl_Porosity, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, (eumItem)100456, false, false, false, false));
            _columns.Add(new ColumnDefinition("FC", Resources.MsmLIDControl_Field_capacity, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, (eumItem)100456, false, false, false, false));
            _columns.Add(new ColumnDefinition("WP", Resources.MsmLIDControl_Wilting_point, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, (eumItem)100456, false, false, false, false));
            _columns.Add(new ColumnDefinition("SFlowCalculationNo", Resources.MsmLIDControl_Flow_calculation, Resources.MsmLIDControl_Soil, System.Data.DbType.Int32, true));
            _columns.Add(new ColumnDefinition("LeakageCapacity", Resources.MsmLIDControl_Leak_capacity, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, (eumItem)100400, false, false, false, false));
            _columns.Add(new ColumnDefinition("InfiltrationCapacity", Resources.MsmLIDControl_Infiltration_capacity, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, (eumItem)100400, false, false, false, false));
            _columns.Add(new ColumnDefinition("Ksat", Resources.MsmLIDControl_Conductivity, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, (eumItem)100400, false, false, false, false));
            _columns.Add(new ColumnDefinition("Kcoeff", Resources.MsmLIDControl_Conductivity_slope, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Suct", Resources.MsmLIDControl_Suction_header, Resources.MsmLIDControl_Soil, System.Data.DbType.Double, (eumItem)100372, false, false, false, false));
            _columns.Add(new ColumnDefinition("PThick", Resources.MsmLIDControl_Thickness, Resources.MsmLIDControl_Pavement, System.Data.DbType.Double, (eumItem)110220, false, false, false, false));
            // PVPorosity and SVPorosity share the Void ration label and differ only by their
            // Pavement and Storage groups.
            _columns.Add(new ColumnDefinition("PVPorosity", Resources.MsmLIDControl_Void_ration, Resources.MsmLIDControl_Pavement, System.Data.DbType.Double, (eumItem)100456, false, false, false, false));
            _columns.Add(new ColumnDefinition("FracImp", Resources.MsmLIDControl_Impervious_surface, Resources.MsmLIDControl_Pavement, System.Data.DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Perm", Resources.MsmLIDControl_Permeabiltiy, Resources.MsmLIDControl_Pavement, System.Data.DbType.Double, (eumItem)100400, false, false, false, false));
            _columns.Add(new ColumnDefinition("PVclog", Resources.MsmLIDControl_Clogging_factor, Resources.MsmLIDControl_Pavement, System.Data.DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Height", Resources.Height, Resources.MsmLIDControl_Storage, System.Data.DbType.Double, (eumItem)110220, false, false, false, false));
            _columns.Add(new ColumnDefinition("SVPorosity", Resources.MsmLIDControl_Void_ration, Resources.MsmLIDControl_Storage, System.Data.DbType.Double, (eumItem)100456, false, false, false, false));
            _columns.Add(new ColumnDefinition("Filt", Resources.MsmLIDControl_Conductivity, Resources.MsmLIDControl_Storage, System.Data.DbType.Double, (eumItem)100400, false, false, false, false));
            _columns.Add(new ColumnDefinition("SVclog", Resources.MsmLIDControl_Clogging_factor, Resources.MsmLIDControl_Storage, System.Data.DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("HOffset", Resources.MsmLIDControl_Offset_height, Resources.MsmLIDControl_Drain, System.Data.DbType.Double, (eumItem)110220, false, false, false, false));
            _columns.Add(new ColumnDefinition("Delay", Resources.MsmLIDControl_Delay, Resources.MsmLIDControl_Drain, System.Data.DbType.Double, (eumItem)100163, false, false, false, false));
            _columns.Add(new ColumnDefinition("Expon", Resources.Exponent, Resources.MsmLIDControl_Drain, System.Data.DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("DrainCapacityTypeNo", Resources.MsmLIDControl_Drain_capacity, Resources.MsmLIDControl_Drain, System.Data.DbType.Int32, true));
            _columns.Add(new ColumnDefinition("DrainCapacityArea", Resources.MsmLIDControl_Per_area, Resources.MsmLIDControl_Drain, System.Data.DbType.Double, (eumItem)100400, false, false, false, false));
            _columns.Add(new ColumnDefinition("DrainCapacityFlow", Resources.MsmLIDControl_Flow, Resources.MsmLIDControl_Drain, System.Data.DbType.Double, (eumItem)100400, false, false, false, false));
            _columns.Add(new ColumnDefinition("DMThick", Resources.MsmLIDControl_Thickness, Resources.MsmLIDControl_Drainage_mat, System.Data.DbType.Double, (eumItem)110220, false, false, false, false));
            _columns.Add(new ColumnDefinition("DMVPorosity", Resources.MsmLIDControl_Void_fraction, Resources.MsmLIDControl_Drainage_mat, System.Data.DbType.Double, (eumItem)100456, false, false, false, false));
            _columns.Add(new ColumnDefinition("DMRough", Resources.Roughness, Resources.MsmLIDControl_Drainage_mat, System.Data.DbType.Double, eumItem.eumIManningsM, false, false, false, false));
            // Taken after the last Add, so it counts all 35 columns defined above. Any column
            // added after this line would not be counted as built in.
            _columns.DefaultColumnCount = _columns.Count;

            // Allocated once to the column count at this point, 35 slots. GetRow overwrites the
            // slots in place on each call instead of creating a new array.
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the description of the data in the table.
        /// </summary>
        /// <value>
        /// The description of the data in the table.
        /// </value>
        public override string Description
        {
            // Description and TableDisplayName return the same resource, so changing that resource
            // changes both texts.
            get { return Resources.LIDTableDisplayName; }
        }

        /// <summary>
        /// Gets the display name for this table, i.e. the name it should be shown by in the user interface
        /// </summary>
        /// <value>
        /// The display name for this table.
        /// </value>
        public override string TableDisplayName
        {
            get { return Resources.LIDTableDisplayName; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref System.Data.IDbCommand command)
        {
            // The cast selects the msm_LIDcontrol-typed Insert on the data source. An IMUData of
            // any other type becomes null here rather than throwing.
            var data = msmData as msm_LIDcontrol;
            // The command is passed by reference, so whatever the data source assigns to it is
            // what the caller holds afterwards.
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        /// <summary>
        /// Multi insert specific type of data. (Inserts multiple rows at once)
        /// </summary>
        /// <param name="data">The data to be inserted.</param>
        /// <returns>A command that can be used for inserting multiple rows.</returns>
        protected override System.Data.IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element serves only as a typed argument for MultiInsert, and an empty
            // sequence makes First throw InvalidOperationException before anything reaches the
            // data source.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LIDcontrol);
        }

        /// <summary>
        /// Creates the unique muid.
        /// </summary>
        /// <returns>
        /// A unique muid starting with "Prop_"
        /// </returns>
        public override string CreateUniqueMuid()
        {
            // Delegates to the base overload with the "Prop_" prefix, so generated identifiers for
            // this table start with that text.
            return CreateUniqueMuid("Prop_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers generation, so an empty string passed in is kept as the MUID.
            var muid = newMuid ?? CreateUniqueMuid();
            // Only three type numbers and five doubles are seeded. Every other field stays as the
            // msm_LIDcontrol initializer leaves it, which GetRow later shows as whatever
            // Convert.ToString makes of that value.
            return new msm_LIDcontrol() {
                MUID = muid,
                LIDTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LIDTypeNo"),
                DrainCapacityTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DrainCapacityTypeNo"),
                SFlowCalculationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SFlowCalculationNo"),
                Height = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Height"),
                Slope = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Slope"),
                VegFrac = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "VegFrac"),
                Xslope = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Xslope"),
                Rough = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Rough")
            };
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>An IRowData instance containing the row</returns>
        public override IRowData GetRow(string muid)
        {
            // The explicit cast throws if Get returns some other type, while a null result passes
            // through to the check below.
            var data = (msm_LIDcontrol)Get(muid, false, false, -1);
            // When the MUID is not found, the shared buffer comes back untouched. It still holds
            // the cells of the last row that was filled, or empty slots if no row has been loaded
            // yet.
            if (data == null) return _currentRow;

            // The MUID is kept both on the row object and in its MUID cell, so callers can read it
            // either way.
            _currentRow.MUID = data.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = data.MUID;
            // Convert.ToString formats with the current culture, so a double such as 0.5 becomes
            // "0,5" under a culture that uses a decimal comma.
            _currentRow.Data[_columns.GetIndex("LIDTypeNo")] = Convert.ToString(data.LIDTypeNo);
            // StorHt is written here even though CreateRowData does not seed it, so a new row
            // shows whatever value the record type starts with.
            _currentRow.Data[_columns.GetIndex("StorHt")] = Convert.ToString(data.StorHt);
            _currentRow.Data[_columns.GetIndex("VegFrac")] = Convert.ToString(data.VegFrac);
            _currentRow.Data[_columns.GetIndex("Xslope")] = Convert.ToString(data.Xslope);
            _currentRow.Data[_columns.GetIndex("Slope")] = Convert.ToString(data.Slope);
            _currentRow.Data[_columns.GetIndex("Rough")] = Convert.ToString(data.Rough);
            _currentRow.Data[_columns.GetIndex("SThick")] = Convert.ToString(data.SThick);
            _currentRow.Data[_columns.GetIndex("Por")] = Convert.ToString(data.Por);
            _currentRow.Data[_columns.GetIndex("FC")] = Convert.ToString(data.FC);
            _currentRow.Data[_columns.GetIndex("WP")] = Convert.ToString(data.WP);
            _currentRow.Data[_columns.GetIndex("SFlowCalculationNo")] = Convert.ToString(data.SFlowCalculationNo);
            _currentRow.Data[_columns.GetIndex("LeakageCapacity")] = Convert.ToString(data.LeakageCapacity);
            _currentRow.Data[_columns.GetIndex("InfiltrationCapacity")] = Convert.ToString(data.InfiltrationCapacity);
            _currentRow.Data[_columns.GetIndex("Ksat")] = Convert.ToString(data.Ksat);
            _currentRow.Data[_columns.GetIndex("Kcoeff")] = Convert.ToString(data.Kcoeff);
            _currentRow.Data[_columns.GetIndex("Suct")] = Convert.ToString(data.Suct);
            _currentRow.Data[_columns.GetIndex("PThick")] = Convert.ToString(data.PThick);
            _currentRow.Data[_columns.GetIndex("PVPorosity")] = Convert.ToString(data.PVPorosity);
            _currentRow.Data[_columns.GetIndex("FracImp")] = Convert.ToString(data.FracImp);
            _currentRow.Data[_columns.GetIndex("Perm")] = Convert.ToString(data.Perm);
            _currentRow.Data[_columns.GetIndex("PVclog")] = Convert.ToString(data.PVclog);
            // Height is seeded by CreateRowData, so a newly created row shows its configured
            // default here.
            _currentRow.Data[_columns.GetIndex("Height")] = Convert.ToString(data.Height);
            _currentRow.Data[_columns.GetIndex("SVPorosity")] = Convert.ToString(data.SVPorosity);
            _currentRow.Data[_columns.GetIndex("Filt")] = Convert.ToString(data.Filt);
            _currentRow.Data[_columns.GetIndex("SVclog")] = Convert.ToString(data.SVclog);
            _currentRow.Data[_columns.GetIndex("HOffset")] = Convert.ToString(data.HOffset);
            _currentRow.Data[_columns.GetIndex("Delay")] = Convert.ToString(data.Delay);
            _currentRow.Data[_columns.GetIndex("Expon")] = Convert.ToString(data.Expon);
            // DrainCapacityTypeNo fills an Int32 code column. Its text is the plain integer, for
            // example "2" for a stored 2.
            _currentRow.Data[_columns.GetIndex("DrainCapacityTypeNo")] = Convert.ToString(data.DrainCapacityTypeNo);
            _currentRow.Data[_columns.GetIndex("DrainCapacityArea")] = Convert.ToString(data.DrainCapacityArea);
            _currentRow.Data[_columns.GetIndex("DrainCapacityFlow")] = Convert.ToString(data.DrainCapacityFlow);
            _currentRow.Data[_columns.GetIndex("DMThick")] = Convert.ToString(data.DMThick);
            _currentRow.Data[_columns.GetIndex("DMVPorosity")] = Convert.ToString(data.DMVPorosity);
            _currentRow.Data[_columns.GetIndex("DMRough")] = Convert.ToString(data.DMRough);

            // The base fills any cells beyond the built-in columns and returns the row, so the
            // result is the same shared buffer with those extra cells added.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IDBCommand.</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty muid yields no command, which leaves it to the caller to skip the
            // delete.
            if (string.IsNullOrEmpty(muid)) return null;
            // The map links the dependent table msm_LIDusage to its LidID column and is handed to
            // Delete together with the muid.
            var cascadeDeletes = new Dictionary<string, IEnumerable<string>>() { { "msm_LIDusage", new[] { "LidID" } } };
            // The Delete command receives this table, the muid and the cascade map, and it is
            // returned without being run.
            var cmdDeletes = new Delete(this, muid, cascadeDeletes);
            return cmdDeletes;
        }

        /// <summary>
        /// Gets the multi delete command.
        /// </summary>
        /// <param name="muids">The muids.</param>
        /// <returns>IDBCommand.</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // This is the same cascade map as the single delete. The muid list is passed to
            // MultiDelete as given, with no empty check at this level.
            var cascadeDeletes = new Dictionary<string, IEnumerable<string>>() { { "msm_LIDusage", new[] { "LidID" } } };
            // One MultiDelete command covers the whole list, so one command is returned however
            // many muids it holds.
            var cmdDeletes = new MultiDelete(this, muids, cascadeDeletes);
            return cmdDeletes;
        }

        /// <summary>
        /// Gets the set value command.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="column">The column.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="coalescingValue">The coalescing value.</param>
        /// <returns>IDBCommand.</returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A null or empty muid returns null before any column is looked at, so the base is not
            // asked either.
            if (string.IsNullOrEmpty(muid)) return null;
            IDBCommand cmd = null;
            // Only the MUID column gets special handling, and every other column name goes
            // straight to the base below.
            switch (column)
            {
                case "MUID":
                    // A rename is built only when the new MUID is not already taken. For example,
                    // renaming Prop_1 to an existing Prop_2 leaves cmd null, so the base decides
                    // what happens.
                    if (!IsMUIDExist(newValue))
                    {
                        // This is the same map as the deletes, handed to RenameMuid so the LidID
                        // column of msm_LIDusage is included in the rename.
                        var cascadeRenames = new Dictionary<string, IEnumerable<string>>() { { "msm_LIDusage", new[] { "LidID" } } };
                        cmd = new RenameMuid(this, muid, newValue, cascadeRenames);
                    }
                    break;
            }
            // Falls back to the base for every column other than MUID, and also for a MUID change
            // that was rejected above because the new value already exists.
            return cmd ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        } 
        #endregion Methods
    }
}
