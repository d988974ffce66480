/*
 * Defines the catchment table: a polygon-geometry table over msm_Catchment rows that declares the
 * column layout, builds new rows from configured defaults and turns stored rows into display
 * strings. The constructor fixes the column list and sizes one shared row buffer. GetRow refills
 * that buffer on each call by looking up every column by name, converting measured values to user
 * units and deriving the centroid and area from the stored polygon. Edits are returned as command
 * objects: renames and centroid moves are built here and every other column falls back to the base
 * table. Deletes and renames reach the connection, boundary, pollutant and LID tables, and the
 * connection table is also read to list a catchment's connections with fraction totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;
using GeoAPI.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// MsmCatchmentTable class
    /// </summary>
    public class MsmCatchmentTable : BaseTableGeometry<msm_Catchment, GeometryPolygon>, IMSMCatchmentTable
    {
        #region Constructors

        /// <summary>
        /// Instantiates a new instance of the MsmCatchmentTable class
        /// </summary>
        public MsmCatchmentTable()
        {
            // The table name is the key for every default-value lookup in CreateRowData, for the
            // scenario manager's current-alternative lookup, and for the geometry queries sent to
            // the data source, so changing it changes all three at once.
            _tableName = "msm_Catchment";

            // Each column is registered with its field name, a localised display label, a
            // localised group label shared by all columns of one section below, a database type
            // and a unit item. GetRow finds slots by field name, so the order here decides only
            // each column's index in the row data array.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            // GetRow does not read GeomX and GeomY from the stored row; it fills them with the
            // polygon centroid. Setting either through GetSetValueCommand builds a centroid update
            // command instead of writing a plain column value.
            _columns.Add(new ColumnDefinition("GeomX", Resources.X_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumILength, false, true, false));
            _columns.Add(new ColumnDefinition("GeomY", Resources.Y_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumILength, false, true, false));

            // Area is the value held on the stored row and is shown converted to user units;
            // GeomArea below it is computed from the polygon each time, so the two are independent
            // values.
            _columns.Add(new ColumnDefinition("Area", Resources.Area, Resources.Geometry, DbType.Double, eumItem.eumIArea, false, false, false));
            // GeomArea is filled in GetRow from the polygon area divided by 1,000,000 and
            // formatted with 4 passed as the second argument, without the user-unit conversion
            // used for Area.
            _columns.Add(new ColumnDefinition("GeomArea", Resources.MsmCatchmentTable_Geom_Area, Resources.Geometry, DbType.Double, eumItem.eumIArea, true, true, false));

            // Persons is an integer column with a person-count unit item, and GetRow still routes
            // it through the column's user-unit conversion like the measured values.
            _columns.Add(new ColumnDefinition("Persons", Resources.MsmCatchmentTable_Persons, Resources.Geometry, DbType.Int32, eumItem.eumINoOfPersons, false, false, false));
            // Columns declared with this shorter overload (an Int32 type and true) are the fields
            // ending in No; GetRow writes each of them with plain ToString, never through unit
            // conversion.
            _columns.Add(new ColumnDefinition("HydrologicalModelNo", Resources.MsmCatchmentTable_Hydrological_Model, Resources.Geometry, DbType.Int32, true));

            // Time Area 
            _columns.Add(new ColumnDefinition("ModelAImpArea", Resources.MsmCatchmentTable_ModelA_Imp_Area, Resources.MsmCatchmentTable_Time_Area, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            // ModelALocalNo uses the same short overload as the other No fields, so its value is
            // shown as the raw integer.
            _columns.Add(new ColumnDefinition("ModelALocalNo", Resources.MsmCatchmentTable_ModelA_Use_Local, Resources.MsmCatchmentTable_Time_Area, DbType.Int32, true));
            // Parameter ID columns are plain strings; GetRow copies them unchanged, so a null on
            // the stored row stays null in the row data.
            _columns.Add(new ColumnDefinition("ModelAParAID", Resources.MsmCatchmentTable_ModelA_Parameter_ID, Resources.MsmCatchmentTable_Time_Area, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            // Concentration time is stored as Int32 but carries a minutes unit item, so GetRow
            // converts it to user units even though it is an integer field.
            _columns.Add(new ColumnDefinition("ModelAConcTime", Resources.MsmCatchmentTable_ModelA_Concentration_Time, Resources.MsmCatchmentTable_Time_Area, DbType.Int32, eumItem.eumIMinutes, false, false, false));
            _columns.Add(new ColumnDefinition("ModelARFactor", Resources.MsmCatchmentTable_ModelA_Reduction_Factor, Resources.MsmCatchmentTable_Time_Area, DbType.Double, eumItem.eumIDimensionlessNumber, false, false, false));
            _columns.Add(new ColumnDefinition("ModelAILoss", Resources.MsmCatchmentTable_ModelA_Initial_Loss, Resources.MsmCatchmentTable_Time_Area, DbType.Double, eumItem.eumIWaterDepth, false, false, false));
            _columns.Add(new ColumnDefinition("ModelACoeffNo", Resources.MsmCatchmentTable_ModelA_Coeff_No, Resources.MsmCatchmentTable_Time_Area, DbType.Int32, true));
            // The curve ID is a string reference copied as-is by GetRow; ModelATACoeff beside it
            // is a numeric value converted through its unit item.
            _columns.Add(new ColumnDefinition("ModelATACurveID", Resources.MsmCatchmentTable_ModelA_TA_CurveID, Resources.MsmCatchmentTable_Time_Area, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("ModelATACoeff", Resources.MsmCatchmentTable_ModelA_TA_Coeff, Resources.MsmCatchmentTable_Time_Area, DbType.Double, eumItem.eumIQTimeRatio, false, false, false));

            // Kinematic wave
            _columns.Add(new ColumnDefinition("ModelBLength", Resources.MsmCatchmentTable_ModelB_Length, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIHorizontalLength, false, false, false));
            // Length and slope for the kinematic wave section carry their own unit items, so each
            // is converted separately when shown.
            _columns.Add(new ColumnDefinition("ModelBSlope", Resources.MsmCatchmentTable_ModelB_Slope, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumISlope, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBParBID", Resources.MsmCatchmentTable_ModelB_Parameter_ID, Resources.MsmCatchmentTable_Kinematic_wave, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            // The four-plus-one ModelBA columns all share the contributing-area unit item, so they
            // are all converted the same way in GetRow.
            _columns.Add(new ColumnDefinition("ModelBAISteep", Resources.MsmCatchmentTable_ModelB_AI_Steep, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBAIFlat", Resources.MsmCatchmentTable_ModelB_AI_Flat, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBAPSmall", Resources.MsmCatchmentTable_ModelB_AP_Small, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBAPMedium", Resources.MsmCatchmentTable_ModelB_AP_Medium, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBAPLarge", Resources.MsmCatchmentTable_ModelB_AP_Large, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBLocalNo", Resources.MsmCatchmentTable_ModelB_Use_Local, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Int32, true));
            // The ModelBM columns share the Manning number unit item and are converted one by one
            // in GetRow, each looked up by its own name.
            _columns.Add(new ColumnDefinition("ModelBMISteep", Resources.MsmCatchmentTable_ModelB_MI_Steep, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIManningsM, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBMIFlat", Resources.MsmCatchmentTable_ModelB_MI_Flat, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIManningsM, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBMPSmall", Resources.MsmCatchmentTable_ModelB_MP_Small, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIManningsM, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBMPMedium", Resources.MsmCatchmentTable_ModelB_MP_Medium, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIManningsM, false, false, false));
            _columns.Add(new ColumnDefinition("ModelBMPLarge", Resources.MsmCatchmentTable_ModelB_MP_Large, Resources.MsmCatchmentTable_Kinematic_wave, DbType.Double, eumItem.eumIManningsM, false, false, false));

            // Linear reservoir C1
            _columns.Add(new ColumnDefinition("ModelC1EffectiveArea", Resources.MsmCatchmentTable_ModelC1_effective_area, Resources.MsmCatchmentTable_Linear_reservoir_C1, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            // ModelC1LocalNo follows the No-field pattern: short overload here, ToString in
            // GetRow.
            _columns.Add(new ColumnDefinition("ModelC1LocalNo", Resources.MsmCatchmentTable_ModelC1_Use_Local, Resources.MsmCatchmentTable_Linear_reservoir_C1, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ModelC1ParCID", Resources.MsmCatchmentTable_ModelC1_Parameter_ID, Resources.MsmCatchmentTable_Linear_reservoir_C1, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            // Time constant and lag time both use the minutes unit item, while the reduction
            // factor is dimensionless; GetRow converts each with its own column.
            _columns.Add(new ColumnDefinition("ModelC1TimeConst", Resources.MsmCatchmentTable_ModelC1_Time_Const, Resources.MsmCatchmentTable_Linear_reservoir_C1, DbType.Double, eumItem.eumIMinutes, false, false, false));
            _columns.Add(new ColumnDefinition("ModelC1ILoss", Resources.MsmCatchmentTable_ModelC1_Inital_Loss, Resources.MsmCatchmentTable_Linear_reservoir_C1, DbType.Double, eumItem.eumIWaterDepth, false, false, false));
            _columns.Add(new ColumnDefinition("ModelC1LagTime", Resources.MsmCatchmentTable_ModelC1_Lag_Time, Resources.MsmCatchmentTable_Linear_reservoir_C1, DbType.Double, eumItem.eumIMinutes, false, false, false));
            _columns.Add(new ColumnDefinition("ModelC1RedFactor", Resources.MsmCatchmentTable_ModelC1_Reduction_Factor, Resources.MsmCatchmentTable_Linear_reservoir_C1, DbType.Double, eumItem.eumIDimensionlessNumber, false, false, false));

            // Linear reservoir C2
            _columns.Add(new ColumnDefinition("ModelCLength", Resources.MsmCatchmentTable_ModelC_Length, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.Double, eumItem.eumIHorizontalLength, false, false, false));
            // ModelCLength and ModelCSlope carry no 1 or 2 in their field names but are grouped
            // under the C2 label; GetRow reads them from row properties with the same names, so
            // these names must stay in step with the row type.
            _columns.Add(new ColumnDefinition("ModelCSlope", Resources.MsmCatchmentTable_ModelC_Slope, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.Double, eumItem.eumISlope, false, false, false));
            _columns.Add(new ColumnDefinition("ModelC2ImperviousArea", Resources.MsmCatchmentTable_ModelC2_impervious_area, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            // ModelC2LocalNo is shown as the raw integer, like the other No fields.
            _columns.Add(new ColumnDefinition("ModelC2LocalNo", Resources.MsmCatchmentTable_ModelC2_Use_Local, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ModelC2ParCID", Resources.MsmCatchmentTable_ModelC2_Parameter_ID, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("ModelC2RedFactor", Resources.MsmCatchmentTable_ModelC2_Reduction_Factor, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.Double, eumItem.eumIDimensionlessNumber, false, false, false));
            _columns.Add(new ColumnDefinition("ModelC2ILoss", Resources.MsmCatchmentTable_ModelC2_Inital_Loss, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.Double, eumItem.eumIWaterDepth, false, false, false));
            _columns.Add(new ColumnDefinition("ModelC2LagTime", Resources.MsmCatchmentTable_ModelC2_Lag_Time, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.Double, eumItem.eumIMinutes, false, false, false));
            // ModelC2TimeConst uses the minutes unit item, matching ModelC1TimeConst in the C1
            // section.
            _columns.Add(new ColumnDefinition("ModelC2TimeConst", Resources.MsmCatchmentTable_ModelC2_Time_Const, Resources.MsmCatchmentTable_Linear_reservoir_C2, DbType.Double, eumItem.eumIMinutes, false, false, false));

            // UHM
            _columns.Add(new ColumnDefinition("ModelUHMAreaFactor", Resources.MsmCatchmentTable_ModelUHM_Area_Factor, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIDimensionlessNumber, false, false, false));
            // The UHM method number uses the short No overload and is shown with ToString.
            _columns.Add(new ColumnDefinition("ModelUHMMethodNo", Resources.MsmCatchmentTable_ModelUHM_Method, Resources.MsmCatchmentTable_UHM, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ModelUHMCp", Resources.MsmCatchmentTable_ModelUHM_Cp, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIDimensionlessNumber, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMSuhSlope", Resources.MsmCatchmentTable_ModelUHM_Suh_Slope, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            // The UHM loss model number is another No field shown as the raw integer.
            _columns.Add(new ColumnDefinition("ModelUHMLossModelNo", Resources.MsmCatchmentTable_ModelUHM_Loss_Model, Resources.MsmCatchmentTable_UHM, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ModelUHMInitLoss", Resources.MsmCatchmentTable_ModelUHM_Inital_Loss, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIWaterDepth, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMConstLoss", Resources.MsmCatchmentTable_ModelUHM_Const_Loss, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIWaterDepthPerTime, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMRunoffCoeff", Resources.MsmCatchmentTable_ModelUHM_Runoff_Coeff, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIDimensionlessNumber, false, false, false));
            // ModelUHMCurveNum is declared as a Double with a water-depth unit item, so GetRow
            // converts it like a depth value.
            _columns.Add(new ColumnDefinition("ModelUHMCurveNum", Resources.MsmCatchmentTable_ModelUHM_Curve_Num, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIWaterDepth, false, false, false));
            // ModelUHMAMC is an Int32 with an undefined unit item, yet GetRow passes it through
            // the user-unit conversion rather than ToString.
            _columns.Add(new ColumnDefinition("ModelUHMAMC", Resources.MsmCatchmentTable_ModelUHM_AMC, Resources.MsmCatchmentTable_UHM, DbType.Int32, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMInitAbstractDepth", Resources.MsmCatchmentTable_ModelUHM_Inital_Abstract_Depth, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIWaterDepth, false, false, false));

            // The lag-time method number is a No field; the lag time itself, on the next line, is
            // a minutes value converted in GetRow.
            _columns.Add(new ColumnDefinition("ModelUHMLagTimeMethodNo", Resources.MsmCatchmentTable_ModelUHM_LagTime_Method, Resources.MsmCatchmentTable_UHM, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ModelUHMLagTime", Resources.MsmCatchmentTable_ModelUHM_LagTime, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIMinutes, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMHydraulicLength", Resources.MsmCatchmentTable_ModelUHM_Hydraulic_Length, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIRunoffDepth, false, false, false));
            // ModelUHMLagCurveNum is declared as Int32 with a water-depth unit item and is
            // converted through the column in GetRow, not written with ToString.
            _columns.Add(new ColumnDefinition("ModelUHMLagCurveNum", Resources.MsmCatchmentTable_ModelUHM_LagCurve_Num, Resources.MsmCatchmentTable_UHM, DbType.Int32, eumItem.eumIWaterDepth, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMSlope", Resources.MsmCatchmentTable_ModelUHM_Slope, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMSuhCt", Resources.MsmCatchmentTable_ModelUHM_Suh_Ct, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMSuhL", Resources.MsmCatchmentTable_ModelUHM_Suh_L, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIHorizontalLength, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMSuhLc", Resources.MsmCatchmentTable_ModelUHM_Suh_Lc, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIHorizontalLength, false, false, false));
            _columns.Add(new ColumnDefinition("ModelUHMStreamSlope", Resources.MsmCatchmentTable_ModelUHM_Stream_Slope, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            // The basin factor is dimensionless and is the last UHM column; GetRow writes it just
            // before the description fields.
            _columns.Add(new ColumnDefinition("ModelUHMBasFactor", Resources.MsmCatchmentTable_ModelUHM_Basin_Factor, Resources.MsmCatchmentTable_UHM, DbType.Double, eumItem.eumIDimensionlessNumber, false, false, false));

            // RDI
            _columns.Add(new ColumnDefinition("AddFlowNo", Resources.MsmCatchmentTable_Addition_Flow, Resources.MsmCatchmentTable_RDI, DbType.Int32, true));
            // AddFlow carries a discharge unit item and is converted in GetRow; AddFlowNo just
            // above is the No field shown as a raw integer.
            _columns.Add(new ColumnDefinition("AddFlow", Resources.MsmCatchmentTable_Additinal_Flow, Resources.MsmCatchmentTable_RDI, DbType.Double, eumItem.eumIDischarge, false, false, false));
            // RdiiNo is a No field; RdiiArea and ParRdiiID that follow are a converted area and a
            // copied string.
            _columns.Add(new ColumnDefinition("RdiiNo", Resources.MsmCatchmentTable_Rdii_No, Resources.MsmCatchmentTable_RDI, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("RdiiArea", Resources.MsmCatchmentTable_Rdii_Area, Resources.MsmCatchmentTable_RDI, DbType.Double, eumItem.eumIContributingArea, false, false, false));
            _columns.Add(new ColumnDefinition("ParRdiiID", Resources.MsmCatchmentTable_Rdi_Parameter_ID, Resources.MsmCatchmentTable_RDI, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            
            // Others
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, 255));
            // DataSource and AssetName are plain strings copied unchanged into the row data by
            // GetRow.
            _columns.Add(new ColumnDefinition("DataSource", Resources.MsmCatchmentTable_Data_source, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("AssetName", Resources.Asset_name, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            // Element_S and NetTypeNo are declared with an overload taking a number in place of a
            // type and unit, and GetRow writes both with ToString.
            _columns.Add(new ColumnDefinition("Element_S", Resources.Element_status, Resources.DataTable_Description, 1));
            _columns.Add(new ColumnDefinition("NetTypeNo", Resources.Network_type, Resources.DataTable_Description, 4));

            // DefaultColumnCount records how many columns this constructor declared, so it must be
            // set after the last Add.
            _columns.DefaultColumnCount = _columns.Count;
            // The shared row buffer gets one slot per declared column; this must come after every
            // Add in the constructor so each index from GetIndex fits in the array.
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion

        #region Overrides of BaseTableGeometry<msm_Catchment,GeometryPolygon>

        /// <summary>
        /// Gets the description of the type of catchment instances.
        /// </summary>
        public override string Description
        {
            // Returns the localised description text rather than a fixed string.
            get { return Resources.MsmCatchmentTableDescription; }
        }

        /// <summary>
        /// Gets the name that is to be displayed in the GUI of an application.
        /// </summary>
        public override string TableDisplayName
        {
            // Returns the localised display name used for this table.
            get { return Resources.CatchmentTableDisplayName; }
        }

        /// <summary>
        /// Creates an MUID for the type of instance that this data table object applies to
        /// </summary>
        /// <returns>Muid</returns>
        public override string CreateUniqueMuid()
        {
            // New MUIDs are generated by the base helper with Catchment_ as their prefix.
            return CreateUniqueMuid("Catchment_");
        }

        /// <summary>
        /// Creates IMUData with default values for a table.
        /// </summary>
        /// <param name="newMuid">New Muid</param>
        /// <returns>IMUData</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // The table name is copied once and used as the key for every default-value lookup
            // below.
            var tablename = _tableName;
            // In this function, we can also give the return value default data
            var muid = newMuid ?? CreateUniqueMuid();

            double x;
            double y;

            // Default coordinates come from the configured GeomX and GeomY defaults, with 0.0 when
            // none is configured; the nullable result is tested before the cast because casting a
            // null to double would throw.
            var val = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "GeomX");
            x = val == null ? 0.0 : (double)val;
            val = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "GeomY");
            y = val == null ? 0.0 : (double)val;
            // CurrentMapExtent comes from the base table; when it is null the configured or zero
            // coordinates are kept.
            var extent = CurrentMapExtent;

            // When a map extent is known, its upper-right corner replaces the configured defaults,
            // so the new catchment is placed at that corner of the current extent.
            if (extent != null)
            {
                x = extent.UpperRightPoint.X;
                y = extent.UpperRightPoint.Y;
            }

            // The polygon is a 2-by-2 square centred on (x, y), listed anticlockwise and closed by
            // repeating the first vertex. With an upper-right corner of (100, 200) its corners run
            // from (99, 199) to (101, 201).
            List<Point2D> lineVertices = new List<Point2D> { new Point2D(x - 1, y - 1), new Point2D(x + 1, y - 1), new Point2D(x + 1, y + 1), new Point2D(x - 1, y + 1), new Point2D(x - 1, y - 1) }; //Creating a closed polygon

            // Most fields are filled from the defaults configured for this table, looked up by
            // column name. AltID ties the new row to the scenario manager's current alternative
            // for this table, and the geometry is the square encoded as WKB.
            return new msm_Catchment
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBPolygonPoints(lineVertices),
                AddFlowNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "AddFlowNo"),
                HydrologicalModelNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "HydrologicalModelNo"),
                RdiiNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "RdiiNo"),
                RdiiArea = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "RdiiArea"),

                ModelAImpArea = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelAImpArea"),
                ModelALocalNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelALocalNo"),
                ModelAConcTime = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelAConcTime"),
                ModelAILoss = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelAILoss"),
                ModelATACoeff = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelATACoeff"),
                ModelARFactor = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelARFactor"),
                ModelACoeffNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelACoeffNo"),

                ModelBLength = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBLength"),
                ModelBLocalNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelBLocalNo"),
                ModelBSlope = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBSlope"),
                ModelBAIFlat = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBAIFlat"),
                ModelBAISteep = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBAISteep"),
                ModelBAPSmall = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBAPSmall"),
                ModelBAPMedium = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBAPMedium"),
                ModelBAPLarge = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBAPLarge"),
                ModelBMISteep = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBMISteep"),
                ModelBMIFlat = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBMIFlat"),
                ModelBMPSmall = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBMPSmall"),
                ModelBMPMedium = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBMPMedium"),
                ModelBMPLarge = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelBMPLarge"),

                ModelCSlope = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelCSlope"),

                ModelC1EffectiveArea = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC1EffectiveArea"),
                ModelC1ILoss = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC1ILoss"),
                ModelC1RedFactor = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC1RedFactor"),
                ModelC1LagTime = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC1LagTime"),
                ModelC1TimeConst = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC1TimeConst"),
                ModelC1LocalNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelC1LocalNo"),

                ModelC2ImperviousArea = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC2ImperviousArea"),

                ModelC2ILoss = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC2ILoss"),
                ModelC2RedFactor = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC2RedFactor"),
                ModelC2LagTime = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC2LagTime"),
                ModelC2TimeConst = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelC2TimeConst"),
                ModelC2LocalNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelC2LocalNo"),

                AddFlow = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "AddFlow"),

                ModelUHMAreaFactor = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMAreaFactor"),
                ModelUHMMethodNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelUHMMethodNo"),
                ModelUHMLossModelNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelUHMLossModelNo"),
                ModelUHMLagTimeMethodNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelUHMLagTimeMethodNo"),
                ModelUHMLagTime = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMLagTime"),

                ModelUHMCp = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMCp"),
                ModelUHMSuhSlope = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMSuhSlope"),
                ModelUHMRunoffCoeff = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMRunoffCoeff"),
                ModelUHMCurveNum = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMCurveNum"),
                ModelUHMInitLoss = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMInitLoss"),
                ModelUHMConstLoss = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMConstLoss"),
                ModelUHMAMC = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelUHMAMC"),
                ModelUHMLagCurveNum = AmeliaDefaultValues.GetDefaultValueInt(tablename, "ModelUHMLagCurveNum"),

                ModelUHMStreamSlope = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMStreamSlope"),
                ModelUHMBasFactor = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMBasFactor"),

                ModelUHMSuhLc = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMSuhLc"),
                ModelUHMSuhL = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMSuhL"),
                ModelUHMSuhCt = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMSuhCt"),
                ModelUHMSlope = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMSlope"),
                ModelUHMHydraulicLength = AmeliaDefaultValues.GetDefaultValueDouble(tablename, "ModelUHMHydraulicLength"),

                ModelATACurveID = AmeliaDefaultValues.GetDefaultValueString(tablename, "ModelATACurveID"),
                ModelAParAID = AmeliaDefaultValues.GetDefaultValueString(tablename, "ModelAParAID"),
                ModelBParBID = AmeliaDefaultValues.GetDefaultValueString(tablename, "ModelBParBID"),
                ModelC1ParCID = AmeliaDefaultValues.GetDefaultValueString(tablename, "ModelC1ParCID"),
                ModelC2ParCID = AmeliaDefaultValues.GetDefaultValueString(tablename, "ModelC2ParCID"),
                ParRdiiID = AmeliaDefaultValues.GetDefaultValueString(tablename, "ParRdiiID"),

                Description = AmeliaDefaultValues.GetDefaultValueString(tablename, "Description"),
                DataSource = AmeliaDefaultValues.GetDefaultValueString(tablename, "DataSource"),
                AssetName = AmeliaDefaultValues.GetDefaultValueString(tablename, "AssetName"),
                Element_S = AmeliaDefaultValues.GetDefaultValueInt(tablename, "Element_S"),
                NetTypeNo = AmeliaDefaultValues.GetDefaultValueInt(tablename, "NetTypeNo"),
            };
        }

        /// <summary>
        /// Get an IDBCommand object which can replace the geometry object for a row in the table
        /// </summary>
        /// <param name="muid">Primary Key</param>
        /// <param name="geometry">Geometry as a list of points</param>
        /// <returns>IDBCommand or null if not possible</returns>
        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // A missing MUID, a null point list or an empty point list yields null, which tells
            // the caller no command can be built.
            if (string.IsNullOrEmpty(muid) || geometry == null || geometry.Count == 0)
            {
                return null;
            }

            // The polygon update command is given the new points and names msm_CatchCon as the
            // related table.
            return new UpdatePolygonBasedGeometry(this, muid, geometry, "msm_CatchCon");
        }

        /// <summary>
        /// Overridden GetRow method - all columns are asked for each call.
        /// </summary>
        /// <param name="muid">Primary key</param>
        /// <returns>IRowData</returns>
        public override IRowData GetRow(string muid)
        {
            // Anything that is not a catchment makes the as-cast yield null, as does a null result
            // from Get.
            msm_Catchment row = Get(muid) as msm_Catchment;
            // When no catchment is found, the shared row object is returned as it is, still
            // holding whatever the previous successful call wrote into it.
            if (row == null)
            {
                return _currentRow;
            }

            double geomArea;
            // The centroid and the raw polygon area are both derived from the stored WKB by the
            // base helper in a single call.
            Point2D centroid = GetDerivedGeomInfo(row.GeometryWKB, out geomArea);
            // The raw polygon area is divided by 1,000,000 before display; a raw area of 2,500,000
            // becomes 2.5.
            geomArea /= 1000000;

            // The MUID is set on the row object itself as well as in its MUID data slot below.
            _currentRow.MUID = row.MUID;

            // Each slot is found by column name, so these blocks need not follow the constructor's
            // order, but every name used here must match one declared there.
            var indx = _columns.GetIndex("MUID");
            _currentRow.Data[indx] = row.MUID;

            indx = _columns.GetIndex("GeomX");
            // Centroid coordinates go through the static formatter, not through the column's
            // user-unit conversion.
            _currentRow.Data[indx] = ColumnDefinition.GetValueAsString(centroid.X);

            indx = _columns.GetIndex("GeomY");
            _currentRow.Data[indx] = ColumnDefinition.GetValueAsString(centroid.Y);

            indx = _columns.GetIndex("Area");
            // Measured values are converted to user units by the column that declared them, using
            // the unit item given in the constructor.
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.Area);

            indx = _columns.GetIndex("GeomArea");
            // GeomArea uses the already-divided area and the static formatter with 4 as its second
            // argument.
            _currentRow.Data[indx] = ColumnDefinition.GetValueAsString(geomArea, 4);

            indx = _columns.GetIndex("Persons");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.Persons);

            indx = _columns.GetIndex("HydrologicalModelNo");
            // No fields are written with ToString, so they appear as raw integers with no unit
            // conversion.
            _currentRow.Data[indx] = row.HydrologicalModelNo.ToString();

            indx = _columns.GetIndex("ModelAImpArea");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelAImpArea);

            indx = _columns.GetIndex("ModelAParAID");
            // Parameter IDs are copied as strings without conversion.
            _currentRow.Data[indx] = row.ModelAParAID;

            indx = _columns.GetIndex("ModelALocalNo");
            _currentRow.Data[indx] = row.ModelALocalNo.ToString();

            indx = _columns.GetIndex("ModelAConcTime");
            // ModelAConcTime is an integer field but is still converted through its minutes
            // column.
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelAConcTime);

            indx = _columns.GetIndex("ModelARFactor");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelARFactor);

            indx = _columns.GetIndex("ModelAILoss");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelAILoss);

            indx = _columns.GetIndex("ModelACoeffNo");
            // ModelACoeffNo is a No field and is written as a raw integer.
            _currentRow.Data[indx] = row.ModelACoeffNo.ToString();

            indx = _columns.GetIndex("ModelATACoeff");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelATACoeff);

            indx = _columns.GetIndex("ModelATACurveID");
            // The time-area curve ID is copied as a string without conversion.
            _currentRow.Data[indx] = row.ModelATACurveID;

            indx = _columns.GetIndex("ModelBParBID");
            _currentRow.Data[indx] = row.ModelBParBID;

            indx = _columns.GetIndex("ModelBLocalNo");
            // ModelBLocalNo is written with ToString like the other No fields.
            _currentRow.Data[indx] = row.ModelBLocalNo.ToString();

            indx = _columns.GetIndex("ModelBLength");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBLength);

            indx = _columns.GetIndex("ModelBSlope");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBSlope);

            indx = _columns.GetIndex("ModelBAISteep");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBAISteep);

            indx = _columns.GetIndex("ModelBAIFlat");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBAIFlat);

            indx = _columns.GetIndex("ModelBAPSmall");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBAPSmall);

            indx = _columns.GetIndex("ModelBAPMedium");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBAPMedium);

            indx = _columns.GetIndex("ModelBAPLarge");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBAPLarge);

            indx = _columns.GetIndex("ModelBMISteep");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBMISteep);

            indx = _columns.GetIndex("ModelBMIFlat");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBMIFlat);

            indx = _columns.GetIndex("ModelBMPSmall");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBMPSmall);

            indx = _columns.GetIndex("ModelBMPMedium");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBMPMedium);

            indx = _columns.GetIndex("ModelBMPLarge");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelBMPLarge);

            indx = _columns.GetIndex("AddFlowNo");
            // AddFlowNo and RdiiNo in this block are raw integers; AddFlow and RdiiArea are
            // converted with their own columns.
            _currentRow.Data[indx] = row.AddFlowNo.ToString();

            indx = _columns.GetIndex("AddFlow");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.AddFlow);

            indx = _columns.GetIndex("RdiiNo");
            _currentRow.Data[indx] = row.RdiiNo.ToString();

            indx = _columns.GetIndex("RdiiArea");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.RdiiArea);

            indx = _columns.GetIndex("ParRdiiID");
            _currentRow.Data[indx] = row.ParRdiiID;

            indx = _columns.GetIndex("ModelCLength");
            // ModelCLength and ModelCSlope are read from row properties of those exact names,
            // although they are grouped under C2.
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelCLength);

            indx = _columns.GetIndex("ModelCSlope");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelCSlope);

            indx = _columns.GetIndex("ModelC1EffectiveArea");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC1EffectiveArea);

            indx = _columns.GetIndex("ModelC1ParCID");
            _currentRow.Data[indx] = row.ModelC1ParCID;

            indx = _columns.GetIndex("ModelC1LocalNo");
            // ModelC1LocalNo is a raw integer; the C1 time values below are converted through
            // their minutes columns.
            _currentRow.Data[indx] = row.ModelC1LocalNo.ToString();

            indx = _columns.GetIndex("ModelC1TimeConst");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC1TimeConst);

            indx = _columns.GetIndex("ModelC1LagTime");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC1LagTime);

            indx = _columns.GetIndex("ModelC1RedFactor");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC1RedFactor);

            indx = _columns.GetIndex("ModelC1ILoss");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC1ILoss);

            indx = _columns.GetIndex("ModelC2ImperviousArea");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC2ImperviousArea);

            indx = _columns.GetIndex("ModelC2ParCID");
            _currentRow.Data[indx] = row.ModelC2ParCID;

            indx = _columns.GetIndex("ModelC2LocalNo");
            // ModelC2LocalNo is written with ToString; the rest of the C2 block is converted per
            // column.
            _currentRow.Data[indx] = row.ModelC2LocalNo.ToString();

            indx = _columns.GetIndex("ModelC2TimeConst");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC2TimeConst);

            indx = _columns.GetIndex("ModelC2LagTime");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC2LagTime);

            indx = _columns.GetIndex("ModelC2RedFactor");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC2RedFactor);

            indx = _columns.GetIndex("ModelC2ILoss");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelC2ILoss);

            indx = _columns.GetIndex("ModelUHMAreaFactor");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMAreaFactor);

            indx = _columns.GetIndex("ModelUHMMethodNo");
            // UHM method, loss model and lag-time method numbers in this section are written with
            // ToString.
            _currentRow.Data[indx] = row.ModelUHMMethodNo.ToString();

            indx = _columns.GetIndex("ModelUHMCp");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMCp);

            indx = _columns.GetIndex("ModelUHMSuhSlope");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMSuhSlope);

            indx = _columns.GetIndex("ModelUHMLossModelNo");
            _currentRow.Data[indx] = row.ModelUHMLossModelNo.ToString();

            indx = _columns.GetIndex("ModelUHMInitLoss");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMInitLoss);

            indx = _columns.GetIndex("ModelUHMConstLoss");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMConstLoss);

            indx = _columns.GetIndex("ModelUHMRunoffCoeff");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMRunoffCoeff);

            indx = _columns.GetIndex("ModelUHMCurveNum");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMCurveNum);

            indx = _columns.GetIndex("ModelUHMAMC");
            // ModelUHMAMC goes through the column conversion even though it is declared as an
            // integer with an undefined unit item.
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMAMC);

            indx = _columns.GetIndex("ModelUHMInitAbstractDepth");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMInitAbstractDepth);

            indx = _columns.GetIndex("ModelUHMLagTimeMethodNo");
            _currentRow.Data[indx] = row.ModelUHMLagTimeMethodNo.ToString();

            indx = _columns.GetIndex("ModelUHMLagTime");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMLagTime);

            indx = _columns.GetIndex("ModelUHMHydraulicLength");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMHydraulicLength);

            indx = _columns.GetIndex("ModelUHMLagCurveNum");
            // ModelUHMLagCurveNum is likewise converted through its column rather than written
            // with ToString.
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMLagCurveNum);

            indx = _columns.GetIndex("ModelUHMSlope");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMSlope);

            indx = _columns.GetIndex("ModelUHMSuhCt");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMSuhCt);

            indx = _columns.GetIndex("ModelUHMSuhL");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMSuhL);

            indx = _columns.GetIndex("ModelUHMSuhLc");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMSuhLc);

            indx = _columns.GetIndex("ModelUHMStreamSlope");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMStreamSlope);

            indx = _columns.GetIndex("ModelUHMBasFactor");
            _currentRow.Data[indx] = _columns[indx].GetValueInUserUnitAsString(row.ModelUHMBasFactor);

            indx = _columns.GetIndex("Description");
            // Description is copied unchanged, so a null on the stored row leaves a null slot.
            _currentRow.Data[indx] = row.Description;

            indx = _columns.GetIndex("DataSource");
            _currentRow.Data[indx] = row.DataSource;

            indx = _columns.GetIndex("AssetName");
            _currentRow.Data[indx] = row.AssetName;

            indx = _columns.GetIndex("Element_S");
            // Element_S and NetTypeNo are written as raw integers.
            _currentRow.Data[indx] = row.Element_S.ToString();

            indx = _columns.GetIndex("NetTypeNo");
            _currentRow.Data[indx] = row.NetTypeNo.ToString();

            // Slots for user-defined columns are filled by the base class, and its result is
            // returned. Because the same row object is reused, a caller that keeps it sees it
            // overwritten by the next GetRow call.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Gets muids and a specified derived field for all rows where and order by a defined expression - to be used when coordinate and/or area are needed
        /// </summary>
        /// <param name="derivedFieldToGet">Optional field to get - GeomArea, GeomX and GeomY are handled here, other fields by the base class</param>
        /// <param name="whereExpression">Where expression for data selection</param>
        /// <param name="orderField">FieldName on which to order by</param>
        /// <param name="orderAsc">True for Ascending, False for Descending</param>
        /// <returns>Dictionary with muids and a specified derived field information, null if no geometry</returns>
        public override Dictionary<string, object> GetMuidAndDerivedFieldWhereOrder(string derivedFieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            // An empty or null field name returns null at once, before any query is made.
            if (string.IsNullOrEmpty(derivedFieldToGet))
            {
                return null;
            }

            // The GeomArea branch returns the raw polygon area, neither divided by 1,000,000 as in
            // GetRow nor converted to user units.
            if (derivedFieldToGet == "GeomArea")
            {
                Dictionary<string, object> resultDict = new Dictionary<string, object>();
                // The data source returns MUID and WKB pairs filtered by the where expression and
                // sorted by the order field.
                var list = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereExpression, orderField, orderAsc);

                foreach (var kvp in list)
                {
                    // A single MUID with no geometry abandons the whole result and returns null,
                    // discarding entries already read, which gives the documented null result when
                    // geometry is missing.
                    if (kvp.Value == null)
                        return null;

                    // A geometry that does not read as a polygon gives a null entry for that MUID
                    // rather than an exception.
                    IPolygon value = _wkbReader.Read(kvp.Value) as IPolygon;
                    double? vE = null;
                    if (value != null)
                        vE = value.Area;

                    // Dictionary.Add throws ArgumentException if the same MUID appears twice in
                    // the list.
                    resultDict.Add(kvp.Key, vE);
                }
                return resultDict;
            }

            // The centroid branch follows the same read loop as the area branch, including the
            // early null on a missing geometry.
            if (derivedFieldToGet == "GeomX" || derivedFieldToGet == "GeomY")
            {
                Dictionary<string, object> resultDict = new Dictionary<string, object>();
                var list = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereExpression, orderField, orderAsc);

                foreach (var kvp in list)
                {
                    if (kvp.Value == null)
                        return null;

                    IPolygon value = _wkbReader.Read(kvp.Value) as IPolygon;
                    double? vE = null;
                    if (value != null)
                        vE = derivedFieldToGet == "GeomX" ? value.Centroid.X : value.Centroid.Y;

                    resultDict.Add(kvp.Key, vE);
                }
                return resultDict;
            }

            // Derived fields other than GeomArea, GeomX and GeomY are resolved by the base class.
            return base.GetMuidAndDerivedFieldWhereOrder(derivedFieldToGet, whereExpression, orderField, orderAsc);
        }
        #endregion

        #region IMSMCatchmentTable

        /// <summary>
        /// Load all catchment connections of the catchment with the provided MUID
        /// </summary>
        /// <param name="polyBasedMuid">Primary key</param>
        /// <returns>list of connection ids</returns>
        public List<string> GetConnectionIDsFromPolygonBasedID(string polyBasedMuid)
        {
            // Returns the MUIDs of msm_CatchCon rows whose CatchID column equals the given
            // catchment MUID.
            return _dataTables["msm_CatchCon"].GetMUIDs("CatchID", polyBasedMuid, false);
        }

        /// <summary>
        /// Get the area of a catchment with the provided muid
        /// </summary>
        /// <param name="muid">Primary key</param>
        /// <param name="area">OUT the area if possible</param>
        /// <returns>True if the area is read from the database</returns>
        public bool GetArea(string muid, out double area)
        {
            // The stored Area column is tried first; true is returned only when it holds a value.
            double? area2 = GetDouble(muid, "Area", true);
            if (area2 == null)
            {
                // Without a stored area, the polygon area is computed from the geometry and
                // converted to user units, but the method still returns false so callers can tell
                // a computed area from a stored one.
                var geomData = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
                if (geomData != null)
                {
                    var geo = GeoAPIHelper.GetIPolygonFromWKB(geomData) as IPolygon;
                    area = GeoAPIHelper.ConvertGeoCoordicateToUserUnit(geo.Area);
                    return false;
                }

                // With neither a stored area nor a geometry, the area is reported as 0 and the
                // method returns false.
                area = 0;
                return false;
            }
            area = (double)area2;
            return true;
        }

        /// <summary>
        /// Load all catchment connections of the catchment with the catchmentMUID
        /// </summary>
        /// <param name="catchmentMuid">CatchmentMuid</param>
        /// <returns>List of connection info: Add a list of strings containing the muid, the network type, the TypeNo + description, the two fractions</returns>
        public List<string[]> GetConnectionInfoFromMuid(string catchmentMuid)
        {
            // Each result entry holds five strings: connection MUID, network type, target label,
            // RR fraction and PE fraction; a total row is appended last.
            var connectionInfo = new List<string[]>();
            // Connections are the msm_CatchCon rows whose CatchID is this catchment.
            var connections = _dataTables["msm_CatchCon"].GetMUIDs("CatchID", catchmentMuid, false);

            // The running totals sum every connection read in the loop below.
            double totalRR = 0;
            double totalPE = 0;
            foreach (var connection in connections)
            {
                var networkType = _dataTables["msm_CatchCon"].GetInt(connection, "NetTypeNo");
                // Both fractions are read as nullable doubles with the same third argument as the
                // Area lookup in GetArea.
                var rrFraction = _dataTables["msm_CatchCon"].GetDouble(connection, "RRFraction", true);
                var peFraction = _dataTables["msm_CatchCon"].GetDouble(connection, "PEFraction", true);
      
                var networkTypeString = string.Format(CultureInfo.CurrentCulture, "{0}", networkType);
                // Fractions are formatted with three decimals in the current culture; a null
                // fraction formats as an empty string, while the totals below count it as 0.
                var rrFractionString = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", rrFraction);
                var peFractionString = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", peFraction);
                // Totals are summed before the TypeNo switch, so a connection whose type matches
                // no case still counts in the totals.
                totalRR += rrFraction ?? 0;
                totalPE += peFraction ?? 0;

                // TypeNo chooses the label: 0 gives None, 1 names the node, and 2 and 3 both name
                // the link; any other value adds no entry for that connection.
                switch (_dataTables["msm_CatchCon"].GetInt(connection, "TypeNo"))
                {
                    case 0:
                        connectionInfo.Add(new[] { connection, networkTypeString, "None", rrFractionString, peFractionString });
                        break;
                    case 1:
                        var nodeID = _dataTables["msm_CatchCon"].GetString(connection, "NodeID");
                        connectionInfo.Add(new[] { connection, networkTypeString, "Node: " + nodeID, rrFractionString, peFractionString });
                        break;
                    case 2:
                        var linkID = _dataTables["msm_CatchCon"].GetString(connection, "LinkID");
                        connectionInfo.Add(new[] { connection, networkTypeString, "Link: " + linkID, rrFractionString, peFractionString });
                        break;
                    case 3:
                        linkID = _dataTables["msm_CatchCon"].GetString(connection, "LinkID");
                        connectionInfo.Add(new[] { connection, networkTypeString, "Link: " + linkID, rrFractionString, peFractionString });
                        break;
                }
            }

            // The totals use the same three-decimal current-culture format as each fraction.
            var totalRrString = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", totalRR);
            var totalPeString = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", totalPE);
            // The total row has empty MUID and network type; with RR fractions 0.600 and 0.400 it
            // shows 1.000 in that column.
            connectionInfo.Add(new[] { string.Empty, string.Empty, "Total", totalRrString, totalPeString });
            return connectionInfo;
        }

        #endregion

        #region Overrides of BaseTable<msm_Catchment>

        /// <summary>
        /// Prepare a command that can be used to delete a Muid
        /// The Executer need to call  InitDbCommand
        /// foreach usage IDbCommand.AddCommand can be used. Transactions are handled by the executer.
        /// </summary>
        /// <param name="muid">Primary key</param>
        /// <returns>Delete command</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // An empty or null MUID returns null, meaning nothing is deleted.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            // msm_CatchCon rows whose CatchID matches the catchment are deleted together with it.
            var deleteTables = new Dictionary<string, IEnumerable<string>>//it is a specific table that can be deleted
                {
                    {
                        "msm_CatchCon", new[] { "CatchID" }
                    },
                };

            // The other three tables list their catchment reference field, CatchID or CatchmentID,
            // and are passed to the cascade as fields to validate rather than as rows to delete.
            var updateTables = new Dictionary<string, IEnumerable<string>>//tables that should be updated 
                {
                    {
                        "msm_BBoundary", new[] { "CatchID" }
                    },
                    {
                        "msm_SWQPollutant", new[] { "CatchmentID" }
                    },
                    {
                        "msm_LIDusage", new[] { "CatchmentID" }
                    }
                };

            // The cascade command is only built here; the caller runs it and handles the
            // transaction, as the summary states.
            var result = new DeleteCascade(this, muid, deleteTables, relevantTableFieldsToValidate: updateTables);
            return result;
        }

        /// <summary>
        /// Prepare Delete multiple Muids.
        /// The Executer need to call  InitDbCommand
        /// foreach usage IDbCommand.AddCommand can be used. Transactions are handled by the executer.
        /// </summary>
        /// <param name="muids">Primary keys</param>
        /// <returns>Command</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // The delete and validation table sets match the single-MUID delete, so both paths
            // treat related tables the same way; a change to one belongs in the other too.
            var deleteTables = new Dictionary<string, IEnumerable<string>>//it is specific tables
                {
                    {
                        "msm_CatchCon", new[] { "CatchID" }
                    },
                };

            var updateTables = new Dictionary<string, IEnumerable<string>>
                {
                    {
                        "msm_BBoundary", new[] { "CatchID" }
                    },
                    {
                        "msm_SWQPollutant", new[] { "CatchmentID" }
                    },
                    {
                        "msm_LIDusage", new[] { "CatchmentID" }
                    }
                };

            // The MUID list is passed to the multi-delete cascade as given; there is no empty-list
            // check here.
            var result = new MultiDeleteCascade(this, muids, deleteTables, relevantTableFieldsToValidate: updateTables);
            return result;
        }

        /// <summary>
        /// Prepare a command that can be used to set a value in the database.
        /// The Executer need to call  InitDbCommand
        /// foreach usage IDbCommand.AddCommand can be used. Transactions are handled by the executer.
        /// </summary>
        /// <param name="muid">Primary key</param>
        /// <param name="column">Name of column to be changed</param>
        /// <param name="newValue">new value</param>
        /// <param name="coalescingValue">The original value that newValue is updating. When this string is not null or empty assume we are updating block coordinated in x.y format</param>
        /// <returns>A command or null</returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // An empty or null MUID returns null before any column is considered.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            IDBCommand result = null;
            switch (column)
            {
                case "MUID":
                    // A rename is built only when the new MUID is not already in use. RenameMuid
                    // receives the four tables and fields that hold catchment MUIDs.
                    if (!IsMUIDExist(newValue))
                    {
                        var tables = new Dictionary<string, IEnumerable<string>>
                            {
                                {
                                    "msm_CatchCon", new[] { "CatchID" }
                                },
                                {
                                    "msm_BBoundary", new[] { "CatchID" }
                                },
                                {
                                    "msm_SWQPollutant", new[] { "CatchmentID" }
                                },
                                {
                                    "msm_LIDusage", new[] { "CatchmentID" }
                                }
                            };

                        result = new RenameMuid(this, muid, newValue, tables);
                    }

                    // When the new MUID already exists, result stays null and the request falls
                    // through to the base class at the end.
                    break;
                case "GeomX":
                    // With no coalescing value only X changes, and the current centroid supplies
                    // Y.
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        // GetPosition returns the current centroid, whose Y is kept unchanged.
                        var position = GetPosition(muid);
                        double x;
                        // Parsing uses the current culture, so the decimal separator follows it;
                        // in a culture with a comma separator, 12,5 parses as 12.5.
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x))
                        {
                            // The centroid command is given the new point and names msm_CatchCon
                            // as the related table.
                            result = new UpdatePolygonBasedCentroid(this, muid, new Point2D(x, position.Y), "msm_CatchCon");
                        }
                        else
                        {
                            // An unparsable X throws InvalidDataException instead of returning
                            // null, so the base class is never reached for bad input.
                            throw new InvalidDataException("The catchment centroid X set to database is invalid");
                        }
                    }
                    else
                    {
                        // For a block coordinate edit newValue is X and coalescingValue is Y;
                        // 250.5 and 100 give the point (250.5, 100).
                        double x;
                        double y;
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x) && double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                        {
                            result = new UpdatePolygonBasedCentroid(this, muid, new Point2D(x, y), "msm_CatchCon");
                        }
                        else
                        {
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                        }
                    }

                    break;
                case "GeomY":
                    // The GeomY branch mirrors GeomX: without a coalescing value, the current
                    // centroid supplies X.
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var position = GetPosition(muid);
                        double y;
                        // The new Y is parsed with the same current-culture rules as the X branch.
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                        {
                            result = new UpdatePolygonBasedCentroid(this, muid, new Point2D(position.X, y), "msm_CatchCon");
                        }
                        else
                        {
                            throw new InvalidDataException("The catchment centroid Y set to database is invalid");
                        }
                    }
                    else
                    {
                        double x;
                        double y;
                        // Here the roles are swapped: coalescingValue is parsed as X and newValue
                        // as Y.
                        if (double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x) && double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                        {
                            result = new UpdatePolygonBasedCentroid(this, muid, new Point2D(x, y), "msm_CatchCon");
                        }
                        else
                        {
                            // Either value failing to parse throws InvalidDataException.
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                        }
                    }

                    break;
                default:
                    break;
            }

            // Columns not handled above, and any case that produced no command, are delegated to
            // the base class.
            return result ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        #endregion

        #region Overrides of BaseTable<msm_Catchment>

        /// <summary>
        /// Insert row
        /// </summary>
        /// <param name="msmData">IMsmData</param>
        /// <param name="command">Input - command to be updated Output - Updated command</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The row is cast to the catchment type and handed to the data source, which adds its
            // insert to the given command.
            var td = msmData as msm_Catchment;
            _dataTables.DataSourceBase.Insert(td, ref command);
        }

        /// <summary>
        /// Setup a command that handles a multi insert
        /// </summary>
        /// <param name="data">List with items to insert</param>
        /// <returns>Command</returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() throws InvalidOperationException on an empty sequence, so callers must pass
            // at least one item; the first item, cast to a catchment, is passed alongside the full
            // list.
            return _dataTables.DataSourceBase.MultiInsert(data, (data.First() as msm_Catchment));
        }

        /// <summary>
        /// Validate data before insert or update. After validation validationInfo is Updated
        /// </summary>
        /// <param name="rowData">Data to validate</param>
        /// <returns>Validation result: True - data is OK, False - there is validation errors</returns>
        protected override bool DoValidateRow(IMUData rowData)
        {
            // Rows that are not catchments pass validation and are reported as valid.
            var td = rowData as msm_Catchment;
            if (td == null)
            {
                return true;
            }

            var dico = new Dictionary<string, string>();
            if (dico.Count > 0)
            {
                validationInfo.Add(rowData.MUID, dico);
            }

            return dico.Count == 0;
        }
        #endregion
    }
}
