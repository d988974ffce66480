/*
 * Provides the data table service for network links: the constructor registers the column schema,
 * CreateRowData builds a new link record from configured defaults with a short placeholder line,
 * and GetRow turns a stored record into display strings inside one reused row object. Geometric
 * lengths are derived from each record's WKB line, either for one record or for a filtered,
 * ordered set of records. Validation runs between PrepareTableForValidation and
 * CleanupTableForValidation, which load and release a cache of node invert levels that
 * DoValidateRow reads for each row it checks. Deletion hands lists of dependent tables and their
 * referencing columns to cascade commands, for one link or for many.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
    using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
    using LANNOLOR.Amelia.SharedComponents;
    using LANNOLOR.Generic.MikeZero;
    using EUMType = LANNOLOR.Generic.MikeZero.EUMType;

    using GeoAPI.Geometries;

    /// <summary>
    /// Link table service on the generic from/to-node base; it adds the link-specific schema,
    /// defaults, display conversion, validation rules and cascade deletes.
    /// </summary>
    public class MsmLinkTable : BaseTableHasFromToNode<msm_Link>, IMSMLinkTable
    {
        /// <summary>
        /// True only when this instance filled _nodeBottomLevels in PrepareTableForValidation, so
        /// CleanupTableForValidation clears only a cache it created and leaves alone one that
        /// existed before preparation.
        /// </summary>
        private bool _cache;

        /// <summary>
        /// Registers every built-in column and then sizes the shared row buffer; the buffer sizing
        /// must come last because it depends on the final column count.
        /// </summary>
        public MsmLinkTable()
        {
            // The table name is the key for default-value lookups in CreateRowData, for the
            // current alternative and for every data source query in this class.
            this._tableName = "msm_Link";
            // Each column is registered under its stored field name, a localized display name and
            // a localized group such as Geometry or Flow regulation; GetRow and the rest of the
            // class find columns through these exact names with GetIndex, so a renamed field here
            // must be renamed there too.
            this._columns.Add(new ColumnDefinition("MUID", DataModule.Properties.Resources.DataTable_ID, DataModule.Properties.Resources.DataTable_Identification, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("_FromNodeID", DataModule.Properties.Resources.From_node, DataModule.Properties.Resources.DataTable_Identification, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("_ToNodeID", DataModule.Properties.Resources.To_node, DataModule.Properties.Resources.DataTable_Identification, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("TypeNo", DataModule.Properties.Resources.DataTable_Type, DataModule.Properties.Resources.Geometry, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("Height", DataModule.Properties.Resources.Height, DataModule.Properties.Resources.Geometry, DbType.Double, EUMType.Length, false, false, false, false));
            this._columns.Add(new ColumnDefinition("Width", DataModule.Properties.Resources.Width, DataModule.Properties.Resources.Geometry, DbType.Double, EUMType.Length, false, false, false, false));
            this._columns.Add(new ColumnDefinition("Diameter", DataModule.Properties.Resources.MsmLinkTable_Diameter, DataModule.Properties.Resources.Geometry, DbType.Double, EUMType.Length, false, false, false, false));
            this._columns.Add(new ColumnDefinition("Length", DataModule.Properties.Resources.Length, DataModule.Properties.Resources.Geometry, DbType.Double, EUMType.Length, false, false, false, false));
            // GeometricLength has no stored value: GetRow computes it from the geometry and
            // GetMuidAndDerivedFieldWhereOrder treats it as a derived field, which is also why
            // CreateRowData sets no default for it.
            this._columns.Add(new ColumnDefinition("GeometricLength", DataModule.Properties.Resources.MsmLinkTable_Geometric_length, DataModule.Properties.Resources.Geometry, DbType.Double, EUMType.Length, true, true, false, false));
            this._columns.Add(new ColumnDefinition("UpLevel", DataModule.Properties.Resources.MsmLinkTable_Upstream_level, DataModule.Properties.Resources.Geometry, DbType.Double, EUMType.Vertical_Position, false, false, false, false));
            this._columns.Add(new ColumnDefinition("DwLevel", DataModule.Properties.Resources.MsmLinkTable_Downstream_level, DataModule.Properties.Resources.Geometry, DbType.Double, EUMType.Vertical_Position, false, false, false, false));
            this._columns.Add(new ColumnDefinition("MaxDx", DataModule.Properties.Resources.MsmLinkTable_Max_Dx, DataModule.Properties.Resources.Geometry, DbType.Double, EUMType.Length, false, false, false, false));
            this._columns.Add(new ColumnDefinition("CrsID", DataModule.Properties.Resources.MsmLinkTable_Cross_section, DataModule.Properties.Resources.Geometry, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("TopographyID", DataModule.Properties.Resources.MsmLinkTable_Topography, DataModule.Properties.Resources.Geometry, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("FlowRegNo", DataModule.Properties.Resources.MsmLinkTable_Use_flow_regulation, DataModule.Properties.Resources.Flow_regulation, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("RegulationTypeNo", DataModule.Properties.Resources.MsmLinkTable_Regulation_Type, DataModule.Properties.Resources.Flow_regulation, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("FunctionID", DataModule.Properties.Resources.MsmLinkTable_Function_ID, DataModule.Properties.Resources.Flow_regulation, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("ControlNodeAID", DataModule.Properties.Resources.MsmLinkTable_Control_Node_A_ID, DataModule.Properties.Resources.Flow_regulation, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("ControlNodeBID", DataModule.Properties.Resources.MsmLinkTable_Control_Node_B_ID, DataModule.Properties.Resources.Flow_regulation, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("NonReturnNo", DataModule.Properties.Resources.MsmLinkTable_NonReturnNo, DataModule.Properties.Resources.Flow_regulation, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("Enabled", DataModule.Properties.Resources.MsmLinkTable_Close_link, DataModule.Properties.Resources.Flow_regulation, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("FricTypeNo", DataModule.Properties.Resources.MsmLinkTable_Friction_formulation, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("FricNo", DataModule.Properties.Resources.MsmLinkTable_Friction_type, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("MaterialID", DataModule.Properties.Resources.MsmLinkTable_Material_ID, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("Manning", DataModule.Properties.Resources.Manning, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.Double, EUMType.Vertical_Roughness, false, false, false, false));
            this._columns.Add(new ColumnDefinition("ManTop", DataModule.Properties.Resources.MsmLinkTable_Manning_Top, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.Double, EUMType.Vertical_Roughness, false, false, false, false));
            this._columns.Add(new ColumnDefinition("ManBott", DataModule.Properties.Resources.MsmLinkTable_Manning_Bottom, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.Double, EUMType.Vertical_Roughness, false, false, false, false));
            this._columns.Add(new ColumnDefinition("ManExp", DataModule.Properties.Resources.MsmLinkTable_Manning_Exponent, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.Double, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("Rough", DataModule.Properties.Resources.Roughness, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.Double, EUMType.Horizontal_Roughness, false, false, false, false));
            this._columns.Add(new ColumnDefinition("HWCoef", DataModule.Properties.Resources.MsmLinkTable_H_W_Coef, DataModule.Properties.Resources.MsmLinkTable_Friction_loss, DbType.Double, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("PMApprNo", DataModule.Properties.Resources.MsmLinkTable_PMAppr_No, DataModule.Properties.Resources.MsmLinkTable_Pressurized, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("SlotNo", DataModule.Properties.Resources.MsmLinkTable_Slot_No, DataModule.Properties.Resources.MsmLinkTable_Pressurized, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("Slot", DataModule.Properties.Resources.MsmLinkTable_Slot, DataModule.Properties.Resources.MsmLinkTable_Pressurized, DbType.Double, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("GridNo", DataModule.Properties.Resources.MsmLinkTable_GridNo, DataModule.Properties.Resources.MsmLinkTable_Grid_point, DbType.Int32, true, false, null));
            this._columns.Add(new ColumnDefinition("Grid", DataModule.Properties.Resources.MsmLinkTable_Grid, DataModule.Properties.Resources.MsmLinkTable_Grid_point, DbType.Int32, EUMType.Location, false, false, false, false));
            this._columns.Add(new ColumnDefinition("DataSource", DataModule.Properties.Resources.MsmLinkTable_Data_source, DataModule.Properties.Resources.DataTable_Description, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("AssetName", DataModule.Properties.Resources.Asset_name, DataModule.Properties.Resources.DataTable_Description, DbType.String, EUMType.Undefined, false, false, false, false));
            this._columns.Add(new ColumnDefinition("Element_S", DataModule.Properties.Resources.Element_status, DataModule.Properties.Resources.DataTable_Description, 1));
            this._columns.Add(new ColumnDefinition("NetTypeNo", DataModule.Properties.Resources.Network_type, DataModule.Properties.Resources.DataTable_Description, 4));
            this._columns.Add(new ColumnDefinition("Description", DataModule.Properties.Resources.DataTable_Description, DataModule.Properties.Resources.DataTable_Description, DbType.String, 255, false, false, null));

            // Records how many built-in columns were registered above, taken after the last Add so
            // the count includes all of them.
            this._columns.DefaultColumnCount = this._columns.Count;
            // One string slot per column; GetRow writes into these slots by column index, so the
            // array must be created after all columns are added or later indexes would fall
            // outside it.
            this._currentRow.Data = new string[this._columns.Count];
        }

        /// <summary>
        /// The description and display name come from localized resources, so they change with the
        /// UI language and are not fixed text.
        /// </summary>
        public override string Description
        {
            get
            {
                return DataModule.Properties.Resources.MsmLinkTableDescription;
            }
        }

        public override string TableDisplayName
        {
            get
            {
                return DataModule.Properties.Resources.LinkTableDisplayName;
            }
        }

        /// <summary>
        /// New link IDs are produced by the base uniqueness logic with the "Link_" prefix.
        /// </summary>
        public override string CreateUniqueMuid()
        {
            return this.CreateUniqueMuid("Link_");
        }

        /// <summary>
        /// Casts the generic row to msm_Link before handing it to the data source, so any other
        /// IMUData type throws InvalidCastException; the command is passed on by reference to the
        /// data source insert.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            msm_Link data = (msm_Link)msmData;
            this._dataTables.DataSourceBase.Insert(data, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first item is passed as an msm_Link next to the whole sequence, so the sequence
            // must not be empty: First throws InvalidOperationException on an empty sequence, and
            // a first item of another type turns into null through the as cast.
            return this._dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_Link);
        }

        /// <summary>
        /// Builds a new link record that is not yet stored: the given MUID or a fresh unique one,
        /// the alternative currently selected for this table, a placeholder line geometry and every
        /// attribute from the configured defaults.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers a generated ID; an empty string is not null and is used as the
            // MUID as given.
            string muid = newMuid ?? this.CreateUniqueMuid();

            // The placeholder line starts at the upper right corner of the current map extent, or
            // at the origin when no extent is available.
            var mapExtent = this.CurrentMapExtent;
            double x = 0, y = 0;
            if (mapExtent != null)
            {
                x = mapExtent.UpperRightPoint.X;
                y = mapExtent.UpperRightPoint.Y;
            }

            // The line is exactly one coordinate unit long along the x axis. Example: an extent
            // whose upper right corner is (500, 200) gives points (500, 200) and (501, 200); with
            // no extent the points are (0, 0) and (1, 0).
            var newPoints = new List<Point2D> { new Point2D(x, y), new Point2D(x + 1, y) };

            // Every field except MUID, AltID and the geometry is read from AmeliaDefaultValues
            // keyed by this table's name and the field name, so changing a configured default
            // changes every link created afterwards.
            var msmLinkData = new msm_Link
                                  {
                                      MUID = muid,
                                      AltID = this._dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(this._tableName).AltID,
                                      GeometryWKB = GeoAPIHelper.GetWKBLinePoints(newPoints),
                                      TypeNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "TypeNo"),
                                      _FromNodeID = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "_FromNodeID"),
                                      _ToNodeID = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "_ToNodeID"),
                                      Height = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "Height"),
                                      Width = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "Width"),
                                      Diameter = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "Diameter"),
                                      Length = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "Length"),
                                      UpLevel = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "UpLevel"),
                                      DwLevel = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "DwLevel"),
                                      MaxDx = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "MaxDx"),
                                      CrsID = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "CrsID"),
                                      TopographyID = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "TopographyID"),
                                      FunctionID = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "FunctionID"),
                                      ControlNodeAID = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "ControlNodeAID"),
                                      ControlNodeBID = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "ControlNodeBID"),
                                      FricNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "FricNo"),
                                      ManTop = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "ManTop"),
                                      ManBott = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "ManBott"),
                                      FlowRegNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "FlowRegNo"),
                                      NonReturnNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "NonReturnNo"),
                                      Enabled = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "Enabled"),
                                      MaterialID = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "MaterialID"),
                                      FricTypeNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "FricTypeNo"),
                                      Manning = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "Manning"),
                                      Rough = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "Rough"),
                                      HWCoef = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "HWCoef"),
                                      ManExp = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "ManExp"),
                                      RegulationTypeNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "RegulationTypeNo"),
                                      PMApprNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "PMApprNo"),
                                      SlotNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "SlotNo"),
                                      Slot = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, "Slot"),
                                      GridNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "GridNo"),
                                      Grid = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "Grid"),
                                      Description = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "Description"),
                                      DataSource = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "DataSource"),
                                      AssetName = AmeliaDefaultValues.GetDefaultValueString(this._tableName, "AssetName"),
                                      Element_S = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "Element_S"),
                                      NetTypeNo = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, "NetTypeNo")
                                  };

            // Nothing here stores the record; it only becomes part of the table when passed
            // through the insert path.
            return msmLinkData;
        }

        /// <summary>
        /// Fills the single reused _currentRow with display strings for the link with the given
        /// MUID. Every call overwrites the same object, so a caller that keeps a returned row sees
        /// its contents change on the next call.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var data = this.Get(muid, false, false, -1) as msm_Link;
            // When no msm_Link is found the row is returned untouched, still holding whatever the
            // previous call wrote, or empty slots if there was none.
            if (data == null)
            {
                return this._currentRow;
            }

            this._currentRow.MUID = data.MUID;

            // Columns are located by name rather than position, so the order of the assignments
            // below does not have to follow the order in which the constructor registered the
            // columns.
            int ind = this._columns.GetIndex("MUID");
            this._currentRow.Data[ind] = data.MUID;

            // Measured quantities are converted by the column definition into the user's unit
            // system and formatted with 4 as the digit argument.
            ind = this._columns.GetIndex("Height");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.Height, 4);

            ind = this._columns.GetIndex("Width");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.Width, 4);

            ind = this._columns.GetIndex("Diameter");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.Diameter, 4);

            ind = this._columns.GetIndex("Length");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.Length, 4);

            // Geometric length bypasses the column's unit conversion and is formatted directly
            // with four decimals in the current culture. Example: 12.34567 becomes "12.3457" where
            // the decimal separator is a period and "12,3457" where it is a comma.
            ind = this._columns.GetIndex("GeometricLength");
            this._currentRow.Data[ind] = string.Format(CultureInfo.CurrentCulture, "{0:F4}", this.GetGeometricLength(data));

            // Integer codes go through Convert.ToString; for a nullable code with no value the
            // boxed argument is null and the slot receives an empty string.
            ind = this._columns.GetIndex("TypeNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.TypeNo);

            ind = this._columns.GetIndex("UpLevel");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.UpLevel, 4);

            ind = this._columns.GetIndex("DwLevel");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.DwLevel, 4);

            // Node IDs and the other reference IDs are stored as text and copied without
            // conversion.
            ind = this._columns.GetIndex("_FromNodeID");
            this._currentRow.Data[ind] = data._FromNodeID;

            ind = this._columns.GetIndex("_ToNodeID");
            this._currentRow.Data[ind] = data._ToNodeID;

            ind = this._columns.GetIndex("MaxDx");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.MaxDx, 4);

            ind = this._columns.GetIndex("CrsID");
            this._currentRow.Data[ind] = data.CrsID;

            ind = this._columns.GetIndex("TopographyID");
            this._currentRow.Data[ind] = data.TopographyID;

            ind = this._columns.GetIndex("MaterialID");
            this._currentRow.Data[ind] = data.MaterialID;

            ind = this._columns.GetIndex("FricTypeNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.FricTypeNo);

            ind = this._columns.GetIndex("FricNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.FricNo);

            ind = this._columns.GetIndex("Manning");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.Manning, 4);

            ind = this._columns.GetIndex("Rough");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.Rough, 4);

            ind = this._columns.GetIndex("HWCoef");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.HWCoef, 4);

            ind = this._columns.GetIndex("PMApprNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.PMApprNo);

            ind = this._columns.GetIndex("NonReturnNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.NonReturnNo);

            ind = this._columns.GetIndex("Slot");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.Slot, 4);

            ind = this._columns.GetIndex("SlotNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.SlotNo);

            // Grid uses the column conversion without a digit argument, unlike the four-digit
            // values above.
            ind = this._columns.GetIndex("Grid");
            this._currentRow.Data[ind] = this._columns[ind].GetValueInUserUnitAsString(data.Grid);

            ind = this._columns.GetIndex("GridNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.GridNo);

            ind = this._columns.GetIndex("ManBott");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.ManBott, 4);

            ind = this._columns.GetIndex("ManTop");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.ManTop, 4);

            ind = this._columns.GetIndex("ManExp");
            this._currentRow.Data[ind] =
                this._columns[ind].GetValueInUserUnitAsString(data.ManExp, 4);

            // FlowRegNo is nullable, so an unset value shows as an empty string rather than 0.
            ind = this._columns.GetIndex("FlowRegNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.FlowRegNo);

            ind = this._columns.GetIndex("Enabled");
            this._currentRow.Data[ind] = System.Convert.ToString(data.Enabled);

            ind = this._columns.GetIndex("RegulationTypeNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.RegulationTypeNo);

            ind = this._columns.GetIndex("FunctionID");
            this._currentRow.Data[ind] = data.FunctionID;

            ind = this._columns.GetIndex("ControlNodeAID");
            this._currentRow.Data[ind] = data.ControlNodeAID;

            ind = this._columns.GetIndex("ControlNodeBID");
            this._currentRow.Data[ind] = data.ControlNodeBID;

            ind = this._columns.GetIndex("DataSource");
            this._currentRow.Data[ind] = data.DataSource;

            ind = this._columns.GetIndex("AssetName");
            this._currentRow.Data[ind] = data.AssetName;

            ind = this._columns.GetIndex("Element_S");
            this._currentRow.Data[ind] = System.Convert.ToString(data.Element_S);

            ind = this._columns.GetIndex("NetTypeNo");
            this._currentRow.Data[ind] = System.Convert.ToString(data.NetTypeNo);

            ind = this._columns.GetIndex("Description");
            this._currentRow.Data[ind] = data.Description;

            // All built-in slots are filled at this point; FillRowValuesForUserDefinedColumns gets
            // the row last and its return value is what the caller receives.
            return this.FillRowValuesForUserDefinedColumns(this._currentRow);
        }

        /// <summary>
        /// Returns MUID-to-value pairs for a derived field over the records matching
        /// whereExpression, in the requested order. GeometricLength is computed here from each WKB
        /// line and every other field is delegated to the base class; a null or empty field name
        /// gives null.
        /// </summary>
        public override Dictionary<string, object> GetMuidAndDerivedFieldWhereOrder(string derivedFieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            if (string.IsNullOrEmpty(derivedFieldToGet))
            {
                return null;
            }

            if (derivedFieldToGet == "GeometricLength")
            {
                var muidLength = new Dictionary<string, object>();
                // Geometries are fetched with the caller's filter and ordering, one entry per
                // link.
                var mulineGeom = this._dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(this._tableName, whereExpression, orderField, orderAsc);
                foreach (var keyValue in mulineGeom)
                {
                    byte[] wkb = keyValue.Value;
                    // One record without geometry discards everything gathered so far and makes
                    // the whole call return null rather than a partial dictionary.
                    if (wkb == null)
                    {
                        return null;
                    }

                    // A geometry that does not read as a line string is kept with a null length,
                    // so its MUID still appears in the result.
                    var ls = MsmLinkTable._wkbReader.Read(wkb) as ILineString;
                    double? length = null;
                    if (ls != null)
                    {
                        // This length is in the geometry's coordinate units; no conversion to user
                        // units is applied here, unlike the fallback in GetLength.
                        length = ls.Length;
                    }

                    // Dictionary.Add throws ArgumentException if the same MUID arrives twice.
                    muidLength.Add(keyValue.Key, length);
                }

                return muidLength;
            }

            return base.GetMuidAndDerivedFieldWhereOrder(derivedFieldToGet, whereExpression, orderField, orderAsc);
        }

        /// <summary>
        /// Gives a link's length and reports its source: true with the stored Length field when
        /// that has a value, otherwise false with the length of the stored line geometry converted
        /// to user units.
        /// </summary>
        public bool GetLength(string muid, out double length)
        {
            var lenIn = this.GetDouble(muid, "Length");
            if (!lenIn.HasValue)
            {
                // Get geometry
                byte[] geom = this._dataTables.DataSourceBase.GetGeometry(this._tableName, muid);
                // Measured fallback. Example: a link with no Length value and a line from (0, 0)
                // to (3, 4) measures 5 coordinate units, which is converted to user units before
                // the method returns false.
                length = GeoAPIHelper.ConvertGeoCoordicateToUserUnit(
                    geom.GetILineStringFromWKB().Length);
                return false;
            }

            // A stored Length is returned exactly as GetDouble supplies it.
            length = lenIn.Value;
            return true;
        }

        /// <summary>
        /// Reads a numeric field of a material record from the ms_Material table; muid here is a
        /// material ID such as a link's MaterialID, not a link ID.
        /// </summary>
        public double? GetMaterialValue(string muid, string field)
        {
            var table = this._dataTables["ms_Material"];
            return table.GetDouble(muid, field);
        }

        /// <summary>
        /// Lists the MUIDs of ms_Tab rows whose TypeNo equals the regulation type given as text;
        /// null or empty input and text that is not an integer both give null rather than an empty
        /// list.
        /// </summary>
        public List<string> GetFunctionStrings(string regulationType)
        {
            if (string.IsNullOrEmpty(regulationType))
            {
                return null;
            }

            int typeNo;
            // Parsing with the invariant culture and integer style accepts only a plain integer
            // with optional sign and surrounding white space. Example: "2" yields the filter
            // "TypeNo = 2", while "2.0" or "two" returns null.
            if (!int.TryParse(regulationType, NumberStyles.Integer, CultureInfo.InvariantCulture, out typeNo))
            {
                return null;
            }

            // The filter is built from the parsed number, not from the caller's text, and uses
            // invariant formatting so the digits do not depend on the current culture.
            string whereS = string.Format(CultureInfo.InvariantCulture, "TypeNo = {0}", typeNo);
            var allMuid = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered("ms_Tab", "MUID", whereS);
            return allMuid;
        }

        /// <summary>
        /// Loads every node's InvertLevel once before a validation pass so DoValidateRow can look
        /// levels up in memory instead of querying msm_Node for each row.
        /// </summary>
        internal override void PrepareTableForValidation()
        {
            // A cache that is already present is reused and not marked as owned, so the matching
            // cleanup leaves it in place.
            if (_nodeBottomLevels == null)
            {
                this._cache = true;
                // The flag is set before the load so that cleanup knows this instance owns the
                // cache it is about to fill.
                _nodeBottomLevels = this._dataTables.DataSourceBase.GetMuidDoubleFieldsWhereAndOrderd("msm_Node", "InvertLevel");
            }

            base.PrepareTableForValidation();
        }

        /// <summary>
        /// Must be paired with PrepareTableForValidation after a validation pass; it releases only
        /// what that preparation created.
        /// </summary>
        internal override void CleanupTableForValidation()
        {
            // Resetting the flag together with the cache lets the next preparation load fresh
            // invert levels.
            if (this._cache)
            {
                _nodeBottomLevels = null;
                this._cache = false;
            }

            base.CleanupTableForValidation();
        }

        /// <summary>
        /// Checks one link and collects every failing field instead of stopping at the first:
        /// messages are keyed by field name, stored in validationInfo under the row's MUID when any
        /// exist, and the result is true only when none were found. Input that is not an msm_Link
        /// counts as valid and records nothing.
        /// </summary>
        protected override bool DoValidateRow(IMUData rowData)
        {
            var data = rowData as msm_Link;
            if (data == null)
            {
                return true;
            }

            // Each key is added at most once: every field has a single check, and the two checks
            // that report under the Manning key are exclusive through the else-if on FricNo, so
            // Add never meets a duplicate key.
            var cummulativeMessage = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(data._FromNodeID))
            {
                cummulativeMessage.Add("_FromNodeID", DataModule.Properties.Resources.Node_ID_should_not_be_empty);
            }
            else
            {
                // Existence is checked against the preloaded _nodeIds set when present, otherwise
                // with a query against active msm_Node records for this ID.
                bool nodeExist = _nodeIds == null ?
                    this._dataTables["msm_Node"].IsMuidExistInActive(data._FromNodeID) :
                    _nodeIds.Contains(data._FromNodeID);
                if (!nodeExist)
                {
                    cummulativeMessage.Add("_FromNodeID", DataModule.Properties.Resources.NodeID_is_invalid);
                }
            }

            if (string.IsNullOrEmpty(data._ToNodeID))
            {
                cummulativeMessage.Add("_ToNodeID", DataModule.Properties.Resources.Node_ID_should_not_be_empty);
            }
            else
            {
                bool nodeExist = _nodeIds == null ?
                    this._dataTables["msm_Node"].IsMuidExistInActive(data._ToNodeID) :
                    _nodeIds.Contains(data._ToNodeID);
                if (!nodeExist)
                {
                    cummulativeMessage.Add("_ToNodeID", DataModule.Properties.Resources.NodeID_is_invalid);
                }
            }

            // The upstream level must not lie below the invert level of the from-node; the check
            // is skipped when the level or node ID is missing, or when no invert level is known
            // for the node.
            string nodeId = data._FromNodeID;
            if (data.UpLevel.HasValue && !string.IsNullOrEmpty(nodeId))
            {
                double? valueInNode = null;
                // Without the cache the level is queried from msm_Node; with it, a node missing
                // from the cache leaves the level unknown and the check is skipped.
                if (_nodeBottomLevels == null)
                {
                    valueInNode = this._dataTables["msm_Node"].GetDouble(nodeId, "InvertLevel", false);
                }
                else if (_nodeBottomLevels.ContainsKey(nodeId))
                {
                    valueInNode = _nodeBottomLevels[nodeId];
                }

                if (valueInNode.HasValue)
                {
                    // Values the tolerance comparison treats as equal pass, so small rounding
                    // differences are not reported; only a level strictly below the node invert
                    // gets a message. Example: UpLevel 9.5 against an invert of 10.0 fails, while
                    // 10.5 passes.
                    if (!MathBasics.CloseEnoughAsEqual(data.UpLevel.Value, valueInNode.Value))
                    {
                        if (data.UpLevel < valueInNode && data.UpLevel.HasValue && valueInNode.HasValue)
                        {
                            string msgTemplate = DataModule.Properties.Resources.MsmLinkTable_The_input_upstream_level_is_invalid;
                            cummulativeMessage.Add("UpLevel", msgTemplate);
                        }
                    }
                }
            }

            // The same rule applies to the downstream level against the to-node's invert level.
            nodeId = data._ToNodeID;
            if (data.DwLevel.HasValue && !string.IsNullOrEmpty(nodeId))
            {
                double? valueInNode = null;
                if (_nodeBottomLevels == null)
                {
                    valueInNode = this._dataTables["msm_Node"].GetDouble(
                        nodeId,
                        "InvertLevel",
                        false);
                }
                else if (_nodeBottomLevels.ContainsKey(nodeId))
                {
                    valueInNode = _nodeBottomLevels[nodeId];
                }

                if (valueInNode.HasValue)
                {
                    // Same tolerance rule as upstream: DwLevel 9.5 against a to-node invert of
                    // 10.0 fails, 10.0 or above passes.
                    if (!MathBasics.CloseEnoughAsEqual(data.DwLevel.Value, valueInNode))
                    {
                        if (data.DwLevel < valueInNode && data.DwLevel.HasValue && valueInNode.HasValue)
                        {
                            string msgTemplate = DataModule.Properties.Resources.MsmLinkTable_The_input_downstream_level_is_invalid;
                            cummulativeMessage.Add("DwLevel", msgTemplate);
                        }
                    }
                }
            }

            // When FlowRegNo is 1, control node A must name an existing node; an empty ID gets the
            // same invalid-node message as an unknown one.
            if (data.FlowRegNo == 1 && data.FlowRegNo.HasValue)
            {
                if (string.IsNullOrEmpty(data.ControlNodeAID))
                {
                    cummulativeMessage.Add("ControlNodeAID", DataModule.Properties.Resources.NodeID_is_invalid);
                }
                else
                {
                    bool nodeExist = _nodeIds == null ?
                        this._dataTables["msm_Node"].IsMuidExistInActive(data.ControlNodeAID) :
                        _nodeIds.Contains(data.ControlNodeAID);
                    if (!nodeExist)
                    {
                        cummulativeMessage.Add("ControlNodeAID", DataModule.Properties.Resources.NodeID_is_invalid);
                    }
                }

                // Control node B is checked only when, in addition, RegulationTypeNo is 2.
                if (data.RegulationTypeNo == 2 && data.RegulationTypeNo.HasValue)
                {
                    if (string.IsNullOrEmpty(data.ControlNodeBID))
                    {
                        cummulativeMessage.Add("ControlNodeBID", DataModule.Properties.Resources.NodeID_is_invalid);
                    }
                    else
                    {
                        bool nodeExist = _nodeIds == null ?
                            this._dataTables["msm_Node"].IsMuidExistInActive(data.ControlNodeBID) :
                            _nodeIds.Contains(data.ControlNodeBID);
                        if (!nodeExist)
                        {
                            cummulativeMessage.Add("ControlNodeBID", DataModule.Properties.Resources.NodeID_is_invalid);
                        }
                    }
                }
            }

            // TypeNo decides which size or reference is required: 1, 4 and 5 need a positive
            // Diameter, 2 needs a CrsID, 3 needs positive Height and Width, and 6 needs a
            // TopographyID and a positive MaxDx; any other value, including no value, adds
            // nothing.
            switch (data.TypeNo)
            {
                case 1:
                case 4:
                case 5:
                    if (data.Diameter == null || data.Diameter <= 0)
                    {
                        cummulativeMessage.Add("Diameter", DataModule.Properties.Resources.MsmLinkTable_Diameter_should_not_be_empty);
                    }

                    break;
                case 2:
                    // For CrsID and TopographyID only null fails; an empty string passes these
                    // checks.
                    if (null == data.CrsID)
                    {
                        cummulativeMessage.Add("CrsID", DataModule.Properties.Resources.MsmLinkTable_Crs_ID_should_not_be_empty);
                    }

                    break;
                case 3:
                    if (data.Height == null || data.Height <= 0)
                    {
                        cummulativeMessage.Add("Height", DataModule.Properties.Resources.MsmLinkTable_Link_height_should_not_be_empty);
                    }

                    if (data.Width == null || data.Width <= 0)
                    {
                        cummulativeMessage.Add("Width", DataModule.Properties.Resources.MsmLinkTable_Link_width_should_not_be_empty);
                    }

                    break;
                case 6:
                    if (null == data.TopographyID)
                    {
                        cummulativeMessage.Add("TopographyID", DataModule.Properties.Resources.MsmLinkTable_Topography_ID_should_not_be_empty);
                    }

                    if (data.MaxDx == null || data.MaxDx <= 0)
                    {
                        cummulativeMessage.Add("MaxDx", DataModule.Properties.Resources.MsmLinkTable_MaxDx_should_not_be_empty);
                    }

                    break;
                default:
                    break;
            }

            // FunctionID is required whenever FlowRegNo is 1, regardless of RegulationTypeNo.
            if (data.FlowRegNo == 1 && data.FlowRegNo.HasValue)
            {
                if (string.IsNullOrEmpty(data.FunctionID))
                {
                    cummulativeMessage.Add("FunctionID", DataModule.Properties.Resources.MsmLinkTable_Function_ID_should_not_be_empty);
                }
            }

            // FricNo selects the friction inputs that must be present: 1 requires a non-null
            // MaterialID, whose message is filed under the Manning key, 2 requires the one
            // coefficient chosen by FricTypeNo, and 3 requires ManExp, ManBott and ManTop.
            if (data.FricNo == 1 && data.FricNo.HasValue)
            {

                if (null == data.MaterialID)
                {
                    cummulativeMessage.Add("Manning", DataModule.Properties.Resources.MsmLinkTable_Material_ID_should_not_be_empty);
                }

            }
            else if (data.FricNo == 2 && data.FricNo.HasValue )
            {

                // FricTypeNo 2 requires Manning, 3 requires Rough and 4 requires HWCoef; any other
                // value adds nothing. Only presence is checked, not sign or range.
                switch (data.FricTypeNo)
                {
                    case 2:
                        if ( data.Manning == null)
                        {
                            cummulativeMessage.Add("Manning", DataModule.Properties.Resources.MsmLinkTable_Manning_should_not_be_empty);
                        }
                        break;
                    case 3:
                        if (data.Rough == null)
                        {
                            cummulativeMessage.Add("Rough", DataModule.Properties.Resources.MsmLinkTable_Rough_should_not_be_empty);
                        }
                        break;
                    case 4:
                        if (data.HWCoef == null)
                        {
                            cummulativeMessage.Add("HWCoef", DataModule.Properties.Resources.MsmLinkTable_HWCoef_should_not_be_empty);
                        }
                        break;
                }
            }

            // All three values are checked independently, so a row missing all of them gets three
            // messages.
            if (data.FricNo == 3 && data.FricNo.HasValue )
            {
                if (data.ManExp == null)
                {
                    cummulativeMessage.Add("ManExp", DataModule.Properties.Resources.MsmLinkTable_ManExp_should_not_be_empty);
                }

                if (data.ManBott == null)
                {
                    cummulativeMessage.Add("ManBott", DataModule.Properties.Resources.MsmLinkTable_ManBott_should_not_be_empty);
                }

                if (data.ManTop == null)
                {
                    cummulativeMessage.Add("ManTop", DataModule.Properties.Resources.MsmLinkTable_ManTop_should_not_be_empty);
                }
            }

            // Slot and Grid are required only when SlotNo and GridNo respectively are 1.
            if (data.SlotNo == 1 && data.SlotNo.HasValue )
            {
                if (data.Slot == null)
                {
                    cummulativeMessage.Add("Slot", DataModule.Properties.Resources.MsmLinkTable_Slot_should_not_be_empty);
                }
            }

            if (data.GridNo == 1 && data.GridNo.HasValue )
            {

                if (data.Grid == null)
                {
                    cummulativeMessage.Add("Grid", DataModule.Properties.Resources.MsmLinkTable_Grid_should_not_be_empty);
                }
            }

            // Rows without problems add nothing to validationInfo.
            if (cummulativeMessage.Count > 0)
            {
                validationInfo.Add(rowData.MUID, cummulativeMessage);
            }

            return cummulativeMessage.Count == 0;
        }

        /// <summary>
        /// Builds, without running, a cascade delete for one link by passing three maps to
        /// DeleteCascade: tables with columns that refer to the link, a TypeNo filter attached to
        /// msm_CatchCon, and further tables with the columns holding the link ID.
        /// GetMultiDeleteCommand declares the same maps, so a change to one list belongs in both.
        /// </summary>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            var linkRelations = new Dictionary<string, IEnumerable<string>>
                                {
                                    { "msm_CatchCon", new[] { "LinkID" } },
                                    { "msm_LoadPointConnection", new[] { "LocationId" } },
                                    { "m_StationCon", new[] { "LocationId" } }
                                };
            // The msm_CatchCon entry pairs the column TypeNo with the values 2 and 3.
            var lookupRelations = new Dictionary<string, KeyValuePair<string, int[]>>
                                      {
                                          { "msm_CatchCon", new KeyValuePair<string, int[]>("TypeNo", new[] { 2, 3 }) }
                                      };
            // Column names are spelled differently from table to table, for example LinkID, LinkId
            // and LocationID, and must match each table's actual field name.
            var extraRelations = new Dictionary<string, IEnumerable<string>>
                                      {
                                          { "msm_LoadPoint", new[] { "LinkId" } },
                                          { "m_Station", new[] { "LocationID" } },
                                          { "msm_LTSResultLocal", new[] { "StatLocation" } },
                                          { "msm_BBoundary", new[] { "LinkID" } },
                                          { "msm_RTCSensor", new[] { "LinkLocationID" } },
                                          { "msm_ADDispersionLocal", new[] { "LinkID" } },
                                          { "msm_ECOLABTemplate", new[] { "LinkID" } }
                                      };

            // The returned command carries the link MUID and the three maps; when and how it runs
            // is up to the caller.
            var deleteCommand = new DeleteCascade(this, muid, linkRelations, lookupRelations, extraRelations);

            return deleteCommand;
        }

        /// <summary>
        /// Multi-link version of GetDeleteCommand with the same relation maps, passed to
        /// MultiDeleteCascade together with the whole MUID list.
        /// </summary>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // A null or empty list returns null instead of a command, so callers must handle a
            // null result.
            if (muids == null || muids.Count == 0)
            {
                return null;
            }

            var linkRelations = new Dictionary<string, IEnumerable<string>>
                                {
                                    { "msm_CatchCon", new[] { "LinkID" } },
                                    { "msm_LoadPointConnection", new[] { "LocationId" } },
                                    { "m_StationCon", new[] { "LocationId" } }
                                };
            var lookupRelations = new Dictionary<string, KeyValuePair<string, int[]>>
                                      {
                                          { "msm_CatchCon", new KeyValuePair<string, int[]>("TypeNo", new[] { 2, 3 }) }
                                      };

            var extraRelations = new Dictionary<string, IEnumerable<string>>
                                      {
                                          { "msm_LoadPoint", new[] { "LinkId" } },
                                          { "m_Station", new[] { "LocationID" } },
                                          { "msm_LTSResultLocal", new[] { "StatLocation" } },
                                          { "msm_BBoundary", new[] { "LinkID" } },
                                          { "msm_RTCSensor", new[] { "LinkLocationID" } },
                                          { "msm_ADDispersionLocal", new[] { "LinkID" } },
                                          { "msm_ECOLABTemplate", new[] { "LinkID" } }
                                      };

            // A single command covers every MUID in the list.
            var deleteCommand = new MultiDeleteCascade(this, muids, linkRelations, lookupRelations, extraRelations);

            return deleteCommand;
        }
    }
}
