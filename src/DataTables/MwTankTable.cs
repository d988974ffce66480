/*
 * Shows tank records (mw_Tank) as rows of strings, creates new tank records with default values,
 * checks rows for invalid values and turns edits into commands. The constructor fixes the column
 * order. GetRow fills the shared _currentRow buffer by column index in that order and returns the
 * same object on every call, so each call overwrites the previous result. DoValidateRow records
 * each problem per column in validationInfo under the row's MUID. GetSetValueCommand handles MUID
 * and coordinate edits itself and passes every other edit to the base table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

using Microsoft.Practices.ObjectBuilder;

using Npgsql;
using NpgsqlTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MwTankTable: BaseTableNetNode<mw_Tank>
    {
        public MwTankTable()
        {
            _tableName = "mw_Tank";
            // Column order matters: GetRow looks up every slot by name through Columns.GetIndex,
            // so a new column only needs to be added here and filled in GetRow.
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification,DbType.String));
            _columns.Add(new ColumnDefinition("GeomX", Properties.Resources.X_coordinate, Properties.Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate,false,true));
            _columns.Add(new ColumnDefinition("GeomY", Properties.Resources.Y_coordinate, Properties.Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true));
            _columns.Add(new ColumnDefinition("HGLTypeNo", Properties.Resources.MwTankTable_Geometry_HGLType, Properties.Resources.Geometry, DbType.Int32, true, false, (string)null));
            _columns.Add(new ColumnDefinition("Elev", Properties.Resources.MwTankTable_BaseElevation, Properties.Resources.Geometry, DbType.Double, eumItem.eumIElevation));
            _columns.Add(new ColumnDefinition("TypeNo", Properties.Resources.MwTankTable_TankProperties_Geometry, Properties.Resources.MwTankTable_TankProperties, DbType.Int32, true, false, (string)null));
            _columns.Add(new ColumnDefinition("VolCurveID", Properties.Resources.MwTankTable_TankProperties_GeomteryID, Properties.Resources.MwTankTable_TankProperties, DbType.String));
            _columns.Add(new ColumnDefinition("Width", Properties.Resources.Width, Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumILength));
            _columns.Add(new ColumnDefinition("Length", Properties.Resources.Length, Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumILength));
            _columns.Add(new ColumnDefinition("Diameter", Properties.Resources.MwTankTable_TankProperties_Diameter, Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumILength));
            _columns.Add(new ColumnDefinition("MinLevel", Properties.Resources.MwTankTable_TankProperties_MinLevel, Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumIElevation));
            // The three _HGL columns have no stored field of their own; GetRow computes each one
            // as the matching level plus Elev. For example, MinLevel 2 and Elev 10 give
            // MinLevel_HGL 12.
            _columns.Add(new ColumnDefinition("MinLevel_HGL", "-", Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumIElevation,true,false,false,true));
            _columns.Add(new ColumnDefinition("InitLevel", Properties.Resources.MwTankTable_TankProperties_InitLevel, Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumIElevation));
            _columns.Add(new ColumnDefinition("InitLevel_HGL", " - ", Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumIElevation, true, false, false, true));
            _columns.Add(new ColumnDefinition("MaxLevel", Properties.Resources.MwTankTable_TankProperties_MaxLevel, Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumIElevation));
            _columns.Add(new ColumnDefinition("MaxLevel_HGL", " - ", Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumIElevation, true, false, false, true));
            _columns.Add(new ColumnDefinition("MinVol", Properties.Resources.MwTankTable_TankProperties_InActiveLevel, Properties.Resources.MwTankTable_TankProperties, DbType.Double, eumItem.eumIVolume));
            _columns.Add(new ColumnDefinition("HGL", Properties.Resources.MwTankTable_ReservoirProperties_FixedHGL, Properties.Resources.MwTankTable_ReservoirProperties, DbType.Double, eumItem.eumIWaterLevel));
            _columns.Add(new ColumnDefinition("PatternID", Properties.Resources.MwTankTable_ReservoirProperties_HGLPattern, Properties.Resources.MwTankTable_ReservoirProperties, DbType.String));
            _columns.Add(new ColumnDefinition("ReactionCoefficient", Properties.Resources.MwTankTable_WaterQuality_ReactionRate, Properties.Resources.Water_quality, DbType.Double,eumItem.eumIReactionRateCoeff));
            _columns.Add(new ColumnDefinition("MixModelNo", Properties.Resources.MwTankTable_WaterQuality_TankMixing, Properties.Resources.Water_quality, DbType.Int32, true, false, (string)null));
            _columns.Add(new ColumnDefinition("ComVol", Properties.Resources.MwTankTable_ComponentValue, Properties.Resources.Water_quality, DbType.Double,eumItem.eumIVolume));
            _columns.Add(new ColumnDefinition("Asset", Properties.Resources.Asset_ID, Properties.Resources.BaseTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("DataSource", Properties.Resources.DataTable_DataSource, Properties.Resources.BaseTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, Properties.Resources.BaseTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("Element_S", Properties.Resources.Status, Properties.Resources.DataTable_Description, 5));
            _columns.Add(new ColumnDefinition("Z", Properties.Resources.MwTankTable_Z, Properties.Resources.MwTankTable_Z, DbType.Double, eumItem.eumIWaterLevel));
            // Records the number of columns added in this constructor (27) before any further
            // columns are added.
            _columns.DefaultColumnCount = _columns.Count;
            // The buffer is sized only after all columns are added, so every index that GetRow
            // looks up falls inside the array.
            _currentRow.Data = new string[_columns.Count];
        }
        
        public override string CreateUniqueMuid()
        {
            // New identifiers use the prefix "Tank_".
            return CreateUniqueMuid("Tank_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid ?? CreateUniqueMuid();

            // The coordinates first come from the configured defaults for GeomX and GeomY, with 0
            // when no default exists. A map extent, when present, overrides both.
            Rectangle mapExtent = this.CurrentMapExtent;
            double geomx = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomX") ?? 0;
            double geomy = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomY") ?? 0;
            // For example, with a map extent whose upper right corner is (500, 800), the new tank
            // is placed at (500, 800) whatever the defaults are.
            if (mapExtent != null)
            {
                geomx = mapExtent.UpperRightPoint.X;
                geomy = mapExtent.UpperRightPoint.Y;
            }

            // The record takes the AltID of the alternative that is current for this table, and
            // the point is stored as WKB. Four numeric fields are filled from the defaults for
            // "mw_Tank".
            return new mw_Tank { MUID = muid, 
                                 AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID, 
                                 GeometryWKB = GeoAPIHelper.GetWKBPoint(new Point2D(geomx, geomy)),
                                 ReactionCoefficient = AmeliaDefaultValues.GetDefaultValueDouble("mw_Tank", "ReactionCoefficient"),
                                 HGLTypeNo = AmeliaDefaultValues.GetDefaultValueInt("mw_Tank", "HGLTypeNo"),
                                 MixModelNo = AmeliaDefaultValues.GetDefaultValueInt("mw_Tank", "MixModelNo"),
                                 TypeNo = AmeliaDefaultValues.GetDefaultValueInt("mw_Tank", "TypeNo")
                                };
        }
        
        public override IRowData GetRow(string muid)
        {
            // If no record matches, the buffer is returned unchanged, so the caller gets whatever
            // row was loaded last.
            mw_Tank mw_value = (mw_Tank)Get(muid);
            if (mw_value == null)
            {
                //We don't need to update "_currentRow" because it's no change.
                return _currentRow;
            }

            // If no point can be read from the WKB, GeomX and GeomY are set to null instead of
            // numbers.
            Point2D pointXY = GeoAPIHelper.GetPointFromWKB(mw_value.GeometryWKB);
            _currentRow.MUID = mw_value.MUID;
            _currentRow.Data[Columns.GetIndex("MUID")] = mw_value.MUID;
            // Coordinates are formatted in the current culture. GetSetValueCommand parses them
            // back in the same culture, so a value shown as "12,5" in a comma-decimal culture
            // reads back as 12.5.
            _currentRow.Data[Columns.GetIndex("GeomX")] = pointXY == null ? null : String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", pointXY.X);
            _currentRow.Data[Columns.GetIndex("GeomY")] = pointXY == null ? null : String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", pointXY.Y);
            _currentRow.Data[Columns.GetIndex("TypeNo")] = Convert.ToString(mw_value.TypeNo);
            // Measured values pass through their column definition, which converts them to the
            // user's unit as a string; identifiers and text are copied as they are.
            _currentRow.Data[Columns.GetIndex("Elev")] = ((ColumnDefinition)Columns["Elev"]).GetValueInUserUnitAsString(mw_value.Elev);
            _currentRow.Data[Columns.GetIndex("Diameter")] = ((ColumnDefinition)Columns["Diameter"]).GetValueInUserUnitAsString(mw_value.Diameter);
            _currentRow.Data[Columns.GetIndex("Length")] = ((ColumnDefinition)Columns["Length"]).GetValueInUserUnitAsString(mw_value.Length);
            _currentRow.Data[Columns.GetIndex("Width")] = ((ColumnDefinition)Columns["Width"]).GetValueInUserUnitAsString(mw_value.Width);
            _currentRow.Data[Columns.GetIndex("VolCurveID")] = mw_value.VolCurveID;
            _currentRow.Data[Columns.GetIndex("MinLevel")] = ((ColumnDefinition)Columns["MinLevel"]).GetValueInUserUnitAsString(mw_value.MinLevel);
            _currentRow.Data[Columns.GetIndex("InitLevel")] = ((ColumnDefinition)Columns["InitLevel"]).GetValueInUserUnitAsString(mw_value.InitLevel);
            _currentRow.Data[Columns.GetIndex("MaxLevel")] = ((ColumnDefinition)Columns["MaxLevel"]).GetValueInUserUnitAsString(mw_value.MaxLevel);
            _currentRow.Data[Columns.GetIndex("MinVol")] = ((ColumnDefinition)Columns["MinVol"]).GetValueInUserUnitAsString(mw_value.MinVol);
            _currentRow.Data[Columns.GetIndex("HGLTypeNo")] = Convert.ToString(mw_value.HGLTypeNo);
            _currentRow.Data[Columns.GetIndex("HGL")] = ((ColumnDefinition)Columns["HGL"]).GetValueInUserUnitAsString(mw_value.HGL);
            _currentRow.Data[Columns.GetIndex("PatternID")] = mw_value.PatternID;
            _currentRow.Data[Columns.GetIndex("MixModelNo")] = Convert.ToString(mw_value.MixModelNo);
            _currentRow.Data[Columns.GetIndex("ComVol")] = ((ColumnDefinition)Columns["ComVol"]).GetValueInUserUnitAsString(mw_value.ComVol);
            _currentRow.Data[Columns.GetIndex("ReactionCoefficient")] = ((ColumnDefinition)Columns["ReactionCoefficient"]).GetValueInUserUnitAsString(mw_value.ReactionCoefficient);
            _currentRow.Data[Columns.GetIndex("Description")] = mw_value.Description;
            _currentRow.Data[Columns.GetIndex("DataSource")] = mw_value.DataSource;
            _currentRow.Data[Columns.GetIndex("Element_S")] = Convert.ToString(mw_value.Element_S);
            _currentRow.Data[Columns.GetIndex("Asset")] = mw_value.Asset;
            // The sum is taken in stored units before the unit conversion. The HGL columns
            // therefore use the same unit as the level columns.
            _currentRow.Data[Columns.GetIndex("MinLevel_HGL")] = ((ColumnDefinition)Columns["MinLevel_HGL"]).GetValueInUserUnitAsString(mw_value.MinLevel + mw_value.Elev);
            _currentRow.Data[Columns.GetIndex("InitLevel_HGL")] = ((ColumnDefinition)Columns["InitLevel_HGL"]).GetValueInUserUnitAsString(mw_value.InitLevel + mw_value.Elev);
            _currentRow.Data[Columns.GetIndex("MaxLevel_HGL")] = ((ColumnDefinition)Columns["MaxLevel_HGL"]).GetValueInUserUnitAsString(mw_value.MaxLevel + mw_value.Elev);
            _currentRow.Data[Columns.GetIndex("Z")] = ((ColumnDefinition)Columns["Z"]).GetValueInUserUnitAsString(mw_value.Z); 
             
            // Extra columns beyond the ones defined in the constructor are filled last, on the
            // same buffer.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        public override string TableDisplayName
        {
            get { return Properties.Resources.TankTableDisplayName; }
        }

        /// <summary>
        /// Adds no parameters of its own to the insert command.
        /// </summary>
        protected override void InsertSpecific(IMUData mwData, ref IDbCommand command)
        {
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        protected override bool DoValidateRow(IMUData row)
        {
            // A row that is not an mw_Tank counts as valid, and the base check is not run for it.
            mw_Tank mwRow = row as mw_Tank;
            if (mwRow == null)
            {
                return true;
            }

            // Maps a column name to its message. Each column is added at most once, which keeps
            // Dictionary.Add from throwing on a duplicate key.
            Dictionary<string, string> invalidValues = new Dictionary<string, string>();
            
            // A null value makes the lifted comparison false, so a missing elevation is accepted
            // and only a negative one is reported.
            if (mwRow.Elev < 0 && mwRow.Elev != null)
            {
                invalidValues.Add("Elev", Properties.Resources.MwTableGeometry_Elevation_Invalid);
            }

            // For TypeNo 0, the diameter must be present and not negative. A null diameter is
            // reported here, unlike a null elevation.
            if (mwRow.TypeNo == 0 && (mwRow.Diameter < 0 || mwRow.Diameter == null))
            {
                invalidValues.Add("Diameter", Properties.Resources.MwTableGeometry_Diameter_Invalid);
            }

            // For TypeNo 1, length and width must both be present and not negative; every type
            // other than 0 and 1 needs a VolCurveID instead.
            if (mwRow.TypeNo == 1)
            {
                // A null length fails the first test and is reported as invalid. A length of 0
                // passes.
                if (mwRow.Length != null && !(mwRow.Length < 0))
                {
                    //do nothing
                }
                else
                {
                    invalidValues.Add("Length", Properties.Resources.MwTableGeometry_Length_Invalid);
                }

                if (!(mwRow.Width < 0) && mwRow.Width != null)
                {
                    //do nothing
                }
                else
                {
                    invalidValues.Add("Width", Properties.Resources.MwTableGeometry_Width_Invalid);
                }
            }
            else if (mwRow.TypeNo != 0 && string.IsNullOrEmpty(mwRow.VolCurveID))
            {
                // This catches both a null and an empty curve identifier. It applies only to types
                // other than 0 and 1.
                invalidValues.Add("VolCurveID", Properties.Resources.MwCurveTable_ID_Empty);
            }

            if (mwRow.MinLevel < 0 && mwRow.MinLevel != null)
            {
                invalidValues.Add("MinLevel", Properties.Resources.MwTankTable_MiniLevel_Invalid);
            }

            if (mwRow.InitLevel < 0 && mwRow.InitLevel != null)
            {
                invalidValues.Add("InitLevel", Properties.Resources.MwTankTable_InitLevel_Invalid);
            }

            // The else-if means at most one MaxLevel message. A negative maximum is reported first
            // and hides the comparison with MinLevel.
            if (mwRow.MaxLevel < 0 && mwRow.MaxLevel != null)
            {
                invalidValues.Add("MaxLevel", Properties.Resources.MwTankTable_MaxLevel_Invalid);
            }
            else if (mwRow.MaxLevel < mwRow.MinLevel && mwRow.MaxLevel != null && mwRow.MinLevel != null)
            {
                invalidValues.Add("MaxLevel", Properties.Resources.MwTankTable_MiniMaxLevel_Invalid);
            }

            if (mwRow.MinVol < 0 && mwRow.MinVol != null)
            {
                invalidValues.Add("MinVol", Properties.Resources.MwTankTable_MiniVolume_Invalid);
            }

            if (mwRow.ComVol < 0 && mwRow.ComVol != null)
            {
                invalidValues.Add("ComVol", Properties.Resources.MwTankTable_ComponenttValue_Invalid); 
            }
            // Only rows with at least one problem are recorded, keyed by their MUID.
            if (invalidValues.Count > 0)
            {
                validationInfo.Add(mwRow.MUID, invalidValues);
            }

            // The result is true only when this row found no problems and the base check also returns
            // true.
            return invalidValues.Count == 0 && base.DoValidateRow(row);
        }
        

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // An empty MUID returns null at once, without asking the base method.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }
            IDBCommand command = null;

            double xVal;
            double yVal;
            switch (column)
            {
                case "MUID":
                    {
                        // If the new MUID already exists, command stays null, so the call ends in
                        // the base method at the bottom.
                        if (IsMUIDExist(newValue))
                        {
                            // def. will return null cmd
                            break;
                        }
                        // Names the column ControlJunctionID in table mw_Control for RenameMuid,
                        // together with this table's own rename.
                        var mapping = new Dictionary<string, IEnumerable<string>> { { "mw_Control", new[] { "ControlJunctionID"} } };
                        command = new RenameMuid(this, muid, newValue, mapping);
                        break;
                    }
                case "GeomX":
                    {
                        // Without a coalescing value, only X changes, and Y is kept from the first
                        // point of the stored geometry. With one, the coalescing value is taken as
                        // the new Y.
                        if (string.IsNullOrEmpty(coalescingValue))
                        {
                            Point2D point = ((IMUGeomTable)this).GetGeometry(muid)[0];
                            // Parsing uses the current culture and NumberStyles.Float, matching
                            // the way GetRow formats coordinates.
                            if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out xVal))
                            {
                                command = new MoveNode(this, muid, new Point2D(xVal, point.Y));
                            }
                            else
                            {
                                // A value that cannot be parsed throws InvalidDataException
                                // instead of returning null.
                                throw new InvalidDataException("The node coordinate X set to database is invalid");
                            }
                        }
                        else
                        {

                            // Both strings must parse. For example, newValue "12.5" and
                            // coalescingValue "40" in an invariant-style culture move the tank to
                            // (12.5, 40).
                            if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out xVal) &&
                                double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out yVal))
                            {
                                command = new MoveNode(this, muid, new Point2D(xVal, yVal));                                   
                            }
                            else
                            {
                                throw new InvalidDataException("The node coordinate Y set to database is invalid");
                            }
                        }
                        break;
                    }
                case "GeomY":
                    {
                        // This mirrors GeomX: without a coalescing value, the stored X is kept;
                        // with one, the coalescing value is the new X.
                        if (string.IsNullOrEmpty(coalescingValue))
                        {
                            Point2D point = ((IMUGeomTable)this).GetGeometry(muid)[0];
                            if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out yVal))
                            {
                                command = new MoveNode(this, muid, new Point2D(point.X, yVal));
                            }
                            else
                            {
                                throw new InvalidDataException("The node coordinate Y set to database is invalid");
                            }
                        }
                        else
                        {
                            // Here the coalescing value is parsed as X and newValue as Y, the
                            // reverse of the GeomX case.
                            if (double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out xVal) &&
                                double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out yVal))
                            {
                                // Both coordinates change in one MoveNode, so a pair of X and Y
                                // edits gives a single move instead of two.
                                command = new MoveNode(this, muid, new Point2D(xVal, yVal));                                   
                            }
                            else
                            {
                                throw new InvalidDataException("The node coordinate Y set to database is invalid");
                            }
                        }
                        break;
                    }
            }

            // Columns with no case above, and a MUID edit whose command stayed null, are handled
            // by the base table's command.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
