/*
 * Exposes the mw_Junction table as rows of string cells and as edit and delete commands. The
 * constructor defines the column schema, and GetRow uses that order to fill the shared
 * `_currentRow` buffer from a stored record. CreateRowData builds new records from configured
 * defaults, placing them at the current map extent when one exists. GetSetValueCommand and
 * GetDeleteCommand return command objects (RenameMuid, MoveNode, DeleteCascade). For renames and
 * deletes they pass the columns in other tables that hold a junction ID. X and Y are not stored
 * fields; they are read from and written to the WKB point geometry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using GeoAPI.Geometries;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.Infrastructure.Interface.EventBroker;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Tracing;


namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>Represents DataTable for mw_Junction</summary>
    public class MwJunctionTable : BaseTableNetNode<mw_Junction>
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public MwJunctionTable()
        {
            // The table name is the key for every AmeliaDefaultValues lookup, the scenario
            // alternative lookup and the geometry query below, so it must match the stored table
            // name.
            _tableName = "mw_Junction";
            // GetRow locates each cell by Columns.GetIndex on these names, so every column added
            // here needs a matching assignment there.
            _columns.Add(new ColumnDefinition(ColumnNames.MuidColumnName, Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition(ColumnNames.GeomXColumnName, Properties.Resources.X_coordinate, Properties.Resources.DataTable_Identification, DbType.Double, eumItem.eumIX, false, true, false, false));
            _columns.Add(new ColumnDefinition(ColumnNames.GeomYColumnName, Properties.Resources.Y_coordinate, Properties.Resources.DataTable_Identification, DbType.Double, eumItem.eumIX, false, true, false, false));
            _columns.Add(new ColumnDefinition(MwNodeColumnNames.Asset, Properties.Resources.Asset_name, Properties.Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            // Uses a shorter ColumnDefinition overload than its neighbours, with no unit item; its
            // flags are passed as they stand.
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.TypeNo, Properties.Resources.Node_type, Properties.Resources.Geometry, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.ElevColumnName, Properties.Resources.MwJunctionTable_Elevation, Properties.Resources.Geometry, DbType.Double, eumItem.eumIElevation, false, false, false, false));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.ZColumnName, Properties.Resources.MwJunctionTable_SurfaceElevation, Properties.Resources.Geometry, DbType.Double, eumItem.eumIElevation, false, false, false, false));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.DemCoeffColumnName, Properties.Resources.MwJunctionTable_DemandCoefficient, Properties.Resources.Geometry, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.MinPreColumnName, Properties.Resources.MwJunctionTable_MinPressure, Properties.Resources.Geometry, DbType.Double, eumItem.eumIPressure, false, false, false, false));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.Em_FlowCoeffColumnName, Properties.Resources.MwJunctionTable_FlowCoefficient, Properties.Resources.MwJunctionTable_EmitterCategory, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition(ColumnNames.DescriptionColumnName, Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.DataSourceColumnName, Properties.Resources.MwJunctionTable_DataSource, Properties.Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition(MwNodeColumnNames.Element_S, Properties.Resources.Status, Properties.Resources.DataTable_Description, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            // The last five columns use the shortest overload, with only a name, a type and a
            // flag, and no display text or category.
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.EstHeightColumnName, DbType.Double, true));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.FFPREREQColumnName, DbType.Double, true));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.FFFLOREQColumnName, DbType.Double, true));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.gFColumnName, DbType.Double, true));
            _columns.Add(new ColumnDefinition(MWJunctionTableColumns.smFColumnName, DbType.Double, true));

            // Records the eighteen columns defined above as the default set; GetRow fills all of
            // them directly.
            _columns.DefaultColumnCount = _columns.Count;
            // Sizes the reused row buffer to one string slot per column. It is sized only after
            // every column is added, so GetRow's indexes stay in range.
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion

        public override string TableDisplayName
        {
            get { return Properties.Resources.JunctionTableDisplayName; }
        }

        #region Private methods

        protected override void InsertSpecific(IMUData mwData, ref IDbCommand command)
        {
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        #endregion

        #region Public methods

        public override string CreateUniqueMuid()
        {
            // The base generator receives the "Junction_" prefix, so generated IDs for this table
            // start with it.
            return CreateUniqueMuid("Junction_");
        }

        /// <summary>Creates a new data row initiated with default values</summary>
        /// <param name="newMuid"></param>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied ID is used as given and is not checked for uniqueness here.
            string MUID = newMuid ?? CreateUniqueMuid();

            // Each coordinate falls back to 0.0 when no default is configured for it.
            double coordX = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, ColumnNames.GeomXColumnName) ?? 0.0;
            double coordY = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, ColumnNames.GeomYColumnName) ?? 0.0;

            Rectangle mapExtent = CurrentMapExtent;
            // A current map extent overrides both defaults and places the new junction at the
            // extent's upper-right corner; for an extent from (0,0) to (100,50), the point is
            // (100,50).
            if (mapExtent != null)
            {
                coordX = mapExtent.UpperRightPoint.X;
                coordY = mapExtent.UpperRightPoint.Y;
            }

            // The record is built but not stored here. AltID comes from the scenario manager's
            // current alternative for this table, the position is stored as a WKB point, and every
            // other field comes from the configured defaults for this table and column.
            var r = new mw_Junction
                        {
                            MUID = MUID,
                            AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                            GeometryWKB = GeoAPIHelper.GetWKBPoint(new Point2D(coordX, coordY)),
                            Asset = AmeliaDefaultValues.GetDefaultValueString(_tableName, MwNodeColumnNames.Asset),
                            TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, MWJunctionTableColumns.TypeNo),
                            Z = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.ZColumnName),
                            DemCoeff = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.DemCoeffColumnName),
                            Elev = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.ElevColumnName),
                            MinPre = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.MinPreColumnName),
                            Em_FlowCoeff = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.Em_FlowCoeffColumnName),
                            Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, ColumnNames.DescriptionColumnName),
                            DataSource = AmeliaDefaultValues.GetDefaultValueString(_tableName, MWJunctionTableColumns.DataSourceColumnName),
                            Element_S = AmeliaDefaultValues.GetDefaultValueInt(_tableName, MwNodeColumnNames.Element_S),
                            EstHeight = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.EstHeightColumnName),
                            FFPREREQ = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.FFPREREQColumnName),
                            FFFLOREQ = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.FFFLOREQColumnName),
                            gF = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.gFColumnName),
                            smF = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, MWJunctionTableColumns.smFColumnName)
                        };
            return r;
        }

        public override IRowData GetRow(string muid)
        {
            // `_currentRow` is shared by every call and overwritten in place, so a row returned
            // earlier changes when GetRow is called again.
            var r = (mw_Junction)Get(muid);
            if (r == null)
            {
                // For an unknown ID, the buffer comes back exactly as the previous call left it,
                // not cleared.
                return _currentRow;
            }

            _currentRow.MUID = r.MUID;

            // When the WKB cannot be read as a point, the X and Y cells are set to null.
            Point2D pt = GeoAPIHelper.GetPointFromWKB(r.GeometryWKB);
            _currentRow.Data[Columns.GetIndex(ColumnNames.MuidColumnName)] = r.MUID;
            // Coordinates are formatted with the current culture, which is the same culture
            // GetSetValueCommand uses to parse them back; in a culture with a decimal comma, 1.5
            // becomes "1,5".
            _currentRow.Data[Columns.GetIndex(ColumnNames.GeomXColumnName)] = pt == null ? null : String.Format(CultureInfo.CurrentCulture, "{0}", pt.X);
            _currentRow.Data[Columns.GetIndex(ColumnNames.GeomYColumnName)] = pt == null ? null : String.Format(CultureInfo.CurrentCulture, "{0}", pt.Y);
            _currentRow.Data[Columns.GetIndex(MwNodeColumnNames.Asset)] = r.Asset;
            // Elevation, surface elevation and minimum pressure are converted to the user's unit
            // by their column definitions; the other numeric fields are written with
            // Convert.ToString and are not converted.
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.ElevColumnName)] = Columns[MWJunctionTableColumns.ElevColumnName].GetValueInUserUnitAsString(r.Elev);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.ZColumnName)] = Columns[MWJunctionTableColumns.ZColumnName].GetValueInUserUnitAsString(r.Z);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.DemCoeffColumnName)] = Convert.ToString(r.DemCoeff);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.MinPreColumnName)] = Columns[MWJunctionTableColumns.MinPreColumnName].GetValueInUserUnitAsString(r.MinPre);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.Em_FlowCoeffColumnName)] = Convert.ToString(r.Em_FlowCoeff);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.DataSourceColumnName)] = r.DataSource;
            _currentRow.Data[Columns.GetIndex(ColumnNames.DescriptionColumnName)] = r.Description;
            _currentRow.Data[Columns.GetIndex(MwNodeColumnNames.Element_S)] = Convert.ToString(r.Element_S);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.TypeNo)] = Convert.ToString(r.TypeNo);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.EstHeightColumnName)] = Convert.ToString(r.EstHeight);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.FFPREREQColumnName)] = Convert.ToString(r.FFPREREQ);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.FFFLOREQColumnName)] = Convert.ToString(r.FFFLOREQ);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.gFColumnName)] = Convert.ToString(r.gF);
            _currentRow.Data[Columns.GetIndex(MWJunctionTableColumns.smFColumnName)] = Convert.ToString(r.smF);

            // After the built-in cells are filled, the base class adds the values of user-defined
            // columns.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Returns the description of this table
        /// </summary>
        public override string Description
        {
            get { return Properties.Resources.MwJunctionTableDescription; }
        }


        #endregion

        /// <summary>
        /// Answers X and Y requests from the stored geometry, because neither is a stored column;
        /// every other field goes to the base implementation.
        /// </summary>
        public override Dictionary<string, object> GetMuidAndDerivedFieldWhereOrder(string derivedFieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            // An empty or null field name yields null, not an empty dictionary.
            if (string.IsNullOrEmpty(derivedFieldToGet))
                return null;
            if (derivedFieldToGet == ColumnNames.GeomXColumnName || derivedFieldToGet == ColumnNames.GeomYColumnName)
            {
                var muidsAndValues = new Dictionary<string, object>();

                // The data source returns MUID-to-WKB pairs, already filtered by the where
                // expression and ordered by the order field.
                var muidAndGeomWKB = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereExpression,
                    orderField, orderAsc);
                foreach (var muidWKB in muidAndGeomWKB)
                {
                    byte[] geomWKB = muidWKB.Value;
                    // A single record with no geometry discards the whole result and returns null,
                    // not just that entry.
                    if (geomWKB == null)
                        return null;
                    // A geometry that is not a point stores a null value for that ID instead of
                    // failing.
                    var geom = _wkbReader.Read(geomWKB) as IPoint;
                    double? value = null;
                    if (geom != null)
                    {
                        value = derivedFieldToGet == ColumnNames.GeomXColumnName ? geom.X : geom.Y;
                    }
                    // Dictionary.Add throws if the query yields the same MUID twice.
                    muidsAndValues.Add(muidWKB.Key, value);
                }
                return muidsAndValues;
            }
            return base.GetMuidAndDerivedFieldWhereOrder(derivedFieldToGet, whereExpression, orderField, orderAsc);
        }

        /// <summary>
        /// Builds commands itself for ID renames and coordinate edits; every other column, and any
        /// case left without a command, goes to the base implementation.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            IDBCommand command = null;
            switch (column)
            {
                case ColumnNames.MuidColumnName:
                    // A rename is built only when the new ID is free. Otherwise `command` stays
                    // null and the request falls through to the base implementation.
                    if (!IsMUIDExist(newValue))
                    {
                        // Lists, for each dependent table, the columns that hold a junction ID, so
                        // RenameMuid can update those references along with the junction.
                        var dependentColumnsInTables = new Dictionary<string, IEnumerable<string>> 
                                                            { 
                                                                { "mw_MDemand", new[] { MwDemandColumnNames.JunctionId } },
                                                                { TableNames.PipeTableName, new[] { "_FromNodeID", "_ToNodeID" } },
                                                                { TableNames.ControlTableName , new [] { MwControlColumnNames.ControlJunctionId }},
                                                                { TableNames.PumpTableName, new[] { "VSD_Node" } }
                                                            };
                        command = new RenameMuid(this, muid, newValue, dependentColumnsInTables);
                    }
                    break;
                case ColumnNames.GeomXColumnName:
                    // When given, coalescingValue is the Y value, so both coordinates are set in
                    // one move; for example, newValue "10.5" with coalescingValue "20" moves the
                    // node to (10.5, 20).
                    if (!string.IsNullOrEmpty(coalescingValue))
                    {
                        double newX, newY;
                        // A value that does not parse in the current culture throws
                        // InvalidDataException instead of falling through to the base
                        // implementation.
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out newX)
                            && double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out newY))
                            command = new MoveNode(this, muid, new Point2D(newX, newY));
                        else
                            throw new InvalidDataException("The node coordinate X set to database is invalid");
                    }
                    else
                    {
                        // Without a paired value, the current Y is taken from the first point of
                        // the stored geometry, and only X changes.
                        var pt = ((IMUGeomTable)this).GetGeometry(muid)[0];
                        double x;
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x))
                            command = new MoveNode(this, muid, new Point2D(x, pt.Y));
                        else
                            throw new InvalidDataException("The node coordinate X set to database is invalid");
                    }
                    break;
                case ColumnNames.GeomYColumnName:
                    // In the Y case the roles are swapped: coalescingValue is parsed as X and
                    // newValue as Y.
                    if (!string.IsNullOrEmpty(coalescingValue))
                    {
                        double newX, newY;
                        if (double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out newX)
                            && double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out newY))
                            command = new MoveNode(this, muid, new Point2D(newX, newY));
                        else
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                    }
                    else
                    {
                        // Without a paired value, the current X is kept from the stored geometry,
                        // and only Y changes.
                        var pt = ((IMUGeomTable)this).GetGeometry(muid)[0];
                        double y;
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                            command = new MoveNode(this, muid, new Point2D(pt.X, y));
                        else
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                    }
                    break;
            }
            // Falls back to the base implementation when no junction-specific command was built,
            // such as for a taken ID or any ordinary column.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Get delete command for the specified muid, removing links to it from dependent tables.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>The commands.</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // An empty or null ID yields no command.
            if (string.IsNullOrEmpty(muid))
                return null;
            // Only the third map lists dependent tables; the first two are passed empty.
            var dependentColumnsInTables = new Dictionary<string, IEnumerable<string>>();
            var dependentColumnsInSingleTable = new Dictionary<string, KeyValuePair<string, int[]>>();
            // Covers the same columns that hold a junction ID as the rename case in
            // GetSetValueCommand: pipe end nodes, demand junctions, control junctions and the
            // pump's VSD_Node.
            var dependentColumnsInTablesUnlinked = new Dictionary<string, IEnumerable<string>>
                                                   {
                                                       {TableNames.PipeTableName, new[] {"_FromNodeID", "_ToNodeID"} },
                                                       { "mw_MDemand", new[] { MwDemandColumnNames.JunctionId } },
                                                       { TableNames.ControlTableName , new [] { MwControlColumnNames.ControlJunctionId }},
                                                       { TableNames.PumpTableName, new[] { "VSD_Node" } }
                                                   };
            // Returns the command without running it, so the caller decides when to execute it.
            var deleteCommand = new DeleteCascade(this, muid, dependentColumnsInTables, dependentColumnsInSingleTable,
                                                  dependentColumnsInTablesUnlinked);
            return deleteCommand;
        }
    }
}
