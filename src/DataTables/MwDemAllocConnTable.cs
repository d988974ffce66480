/*
 * Defines the mw_DemAllocConn table of connection lines, each joining a demand allocation
 * (DemAllocID) to a location (LocationID). The constructor fills the base connect-line settings:
 * ConnectionTypeNo 1 maps to the JunctionID field and the mw_Junction table, and 2 maps to PipeID
 * and mw_Pipe. New rows receive a short line placed on the current map view. The delete commands
 * group the base delete with updates that blank the matching JunctionID and PipeID values in
 * mw_DemAlloc.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MwDemAllocConnTable : BaseTableConnectLine<mw_DemAllocConn>
    {
        #region Constructors
        public MwDemAllocConnTable()
        {
            _tableName = "mw_DemAllocConn";
            SourceTableName = "mw_DemAlloc";
            SourceObjIdField = "DemAllocID";
            LocationObjIdField = "LocationID";
            SourceTable_LocationTypeField = "ConnectionTypeNo";

            // Dual character(s) is used for ID, not a bug
            SourceTable_LocationFields = new Dictionary<int, string>()
            { 
                {1, "JunctionID"},
                {2, "PipeID"}
            };

            // Keys match SourceTable_LocationFields, so a given ConnectionTypeNo picks both the
            // field and the table it points into.
            LocationTableNames = new Dictionary<int, string>()
            {
                {1, "mw_Junction"},
                {2, "mw_Pipe"}
            };           

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("LocationID", Resources.MwDemAllocConnTable_locatedID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("DemAllocID", Resources.MwDemAllocConnTable_DemAllocID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            
        }
        #endregion

        #region Public methods

        #region IMUTable

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get { return Resources.DemandAllocConnTableDisplayName; }
        }


        /// <summary>
        /// The display name of this table
        /// </summary>
        public override string TableDisplayName
        {
            get { return Resources.DemandAllocConnTableDisplayName; }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command) { }
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data) { return null; }

        /// <summary>
        /// Creates the unique muid.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("DemandAllocConn_");
        }

        /// <summary>
        /// Creates a row data.
        /// </summary>
        /// <returns>The row data.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID is kept; otherwise one with the "DemandAllocConn_" prefix is
            // generated.
            var tempMuid = newMuid ?? CreateUniqueMuid();
            var msmData = new mw_DemAllocConn
            {
                MUID = tempMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
            };
            // move line to current map pos
            var mapExtent = CurrentMapExtent;
            var newX = 0.0;
            var newY = 0.0;
            // Without a map extent, the line starts at (0, 0).
            if (mapExtent != null)
            {
                newX = mapExtent.UpperRightPoint.X;
                newY = mapExtent.UpperRightPoint.Y;
            }
            // Builds a horizontal line one map unit long from the extent's upper-right corner. For
            // example, a corner at (500, 200) gives the points (500, 200) and (501, 200).
            var pts = new List<Point2D> { new Point2D(newX, newY), new Point2D(newX + 1, newY) };
            msmData.GeometryWKB = GeoAPIHelper.GetWKBLinePoints(pts);

            return msmData;
        }

        public override IRowData GetRow(string muid)
        {
            // The as-cast yields null for a missing row or another type, and either case returns
            // the shared buffer unchanged.
            var msmData = Get(muid, false, true) as mw_DemAllocConn;
            if (msmData == null)
                return _currentRow;

            _currentRow.MUID = msmData.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = msmData.MUID;
            _currentRow.Data[_columns.GetIndex("DemAllocID")] = msmData.DemAllocID;
            _currentRow.Data[_columns.GetIndex("LocationID")] = msmData.LocationID;

            // The same _currentRow object is reused across calls.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }


        /// <summary>
        /// Called with the IDs of the two objects being joined; the cast requires an
        /// mw_DemAllocConn row.
        /// </summary>
        internal override void SetSourceLocationData(IMUData rowData, string sourceObjId, string locationObjId)
        {
            mw_DemAllocConn r = (mw_DemAllocConn)rowData;
            r.DemAllocID = sourceObjId;
            r.LocationID = locationObjId;
        }

        #region Override from BaseTable

        /// <summary>
        /// Gets a command that will update the geometry.
        /// </summary>
        /// <param name="muid">Muid of the object</param>
        /// <param name="geometry">Geometry points</param>
        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // Returns no command for null or empty geometry; otherwise UpdateGeom receives every
            // point in the list.
            if (geometry == null || geometry.Count == 0) return null;

            return new UpdateGeom(this, muid, geometry);
        }

        /// <summary>
        /// Gets the command that, when executed, will delete a row in the table.
        /// </summary>
        /// <param name="muid">The 'MUID' of the row to delete.</param>
        /// <returns>The command.</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // An empty MUID yields no command at all, not an empty group.
            if (string.IsNullOrEmpty(muid)) return null;
            var commands = new DataTableCommands.CommandGroup(_dataTables, true);

            // The row delete is added first, and the clean-up commands follow it in the same
            // group.
            var command = base.GetDeleteCommand(muid);
            commands.Add(command);

            // set link ids in demandAlloc table
            var demAllocFields = new Dictionary<string, IEnumerable<string>>
            {
                { "mw_DemAlloc", new string[] { "JunctionID", "PipeID" } }
            };
            // LocationID is read now, while the command is being built and the row still exists;
            // once the group runs, the row is gone.
            var demAllocId = GetString(muid, "LocationID");
            if (!string.IsNullOrEmpty(demAllocId))
            {
                // Uses the connection's LocationID as the value to match in mw_DemAlloc's
                // JunctionID and PipeID columns, with an empty string as the replacement.
                var updateDemAlloc = new UpdateStringFieldsByValue(this, demAllocId, string.Empty, demAllocFields);
                commands.Add(updateDemAlloc);
            }

            return commands;
        }

        /// <summary>
        /// Gets the command that, when executed, will delete rows in the table.
        /// </summary>
        /// <param name="muids">The 'MUIDs' of the rows to delete.</param>
        /// <returns>The command.</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // One group holds the base multi-delete and every clean-up update.
            var commands = new DataTableCommands.CommandGroup(_dataTables, true);

            var command = base.GetMultiDeleteCommand(muids);
            commands.Add(command);

            // set link ids in demandAlloc table
            var demAllocFields = new Dictionary<string, IEnumerable<string>>
            {
                { "mw_DemAlloc", new string[] { "JunctionID", "PipeID" } }
            };
            // Adds one update for each MUID whose LocationID is not empty; an empty list leaves
            // only the base delete in the group.
            foreach (var muid in muids)
            {
                var demAllocId = GetString(muid, "LocationID");
                if (!string.IsNullOrEmpty(demAllocId))
                {
                    var updateDemAlloc = new UpdateStringFieldsByValue(this, demAllocId, string.Empty, demAllocFields);
                    commands.Add(updateDemAlloc);
                }

            }


            return commands;
        }
        #endregion
        #endregion

        #endregion
    }
}
