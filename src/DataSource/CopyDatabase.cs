/*
 * Copies every model table from one BaseDataSource into another inside a single SQL transaction on
 * the target, then rebuilds the target's scenario state. Before the transaction it creates empty
 * tables in the target, switches on fast-write settings and drops normal and spatial indices.
 * Inside the transaction it reads all rows of each table, across all alternatives, from the source
 * and inserts them into the target in a fixed order. Rows of tables that carry geometry get their
 * WKB from a separately fetched geometry list, matched by position. Three scenario-management
 * bookkeeping tables are then copied with hand-built parameterised SQL, and after commit the
 * indices and write settings are restored and the base scenario is activated. Progress is reported
 * as a rising percentage through a callback kept in a static field.
 */
using System;
using System.Data;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    /// Holds no per-copy state except the static progress callback, so all the work happens inside
    /// the single static Copy call.
    /// </summary>
    public class CopyDatabase
    {
        /// <summary>
        /// Callback from the most recent Copy call. It may be null, and it stays assigned after
        /// Copy returns until the next Copy call overwrites it.
        /// </summary>
        private static Action<int> _progress;
        /// <summary>
        /// Forwards a percentage to the current callback and does nothing when none was given. The
        /// values Copy passes are fixed per table, from 0 to 100, so they track how many tables are
        /// done, not how many rows have been moved.
        /// </summary>
        private static void Progress(int n)
        {
            if (_progress != null)
                _progress(n);
        }

        /// <summary>
        /// Callers must pass a source whose tables can be read and a target whose connection is
        /// usable; the target's tables are rebuilt by CreateAllTablesEmpty before any row is
        /// written. The optional progress callback receives percentages and may be omitted.
        /// </summary>
        public static void Copy(BaseDataSource source, BaseDataSource target, Action<int> progress = null)
        {
            // This flag is set for the whole copy and cleared as the last step. If an exception
            // escapes the transaction, it is rolled back, indices and write settings are restored
            // and the flag is cleared before the exception is rethrown.
            target.DbCopyMode = true;
            // Every table starts with this set to null, and the same variable is passed by ref to
            // each Insert of that table. Whatever command Insert leaves in it is carried from row
            // to row within one table but never into the next table, whose row type and columns
            // differ.
            IDbCommand cmd;
            // Position into the geometry list of the table being copied; it is reset to 0 before
            // each geometry table.
            int index = 0;

            // The callback is stored before the first report so that even the 0% report reaches
            // it.
            _progress = progress;
            Progress(0);

            // These setup calls run before BEGIN TRANSACTION, so ROLLBACK cannot undo them; that
            // is why the catch block below restores indices and write settings by hand. An
            // exception raised here happens before the try, so that catch block does not run for
            // it.
            target.CreateAllTablesEmpty();
            target.EnableFastWriteOptmizations();
            // Dropping indices before the bulk inserts means no index is maintained row by row;
            // they are rebuilt once the data is in place.
            target.DropIndices();
            target.DisableSpatialIndices();
            // Everything from here to COMMIT lands in the target as one unit, or none of it does
            // if anything throws.
            target.ExecuteSqlNonQuery("BEGIN TRANSACTION;");
            try
            {
                // Pattern used for every table without geometry: fetch all rows of the type from
                // every alternative, then insert them one by one through Insert with the shared
                // cmd.
                var rows001 = source.GetAllRowsForAllAlternatives<m_Configuration>();
                cmd = null;
                foreach (var row in rows001)
                    target.Insert(row, ref cmd);
                // Each report is a hand-picked percentage for this point in the sequence. Moving,
                // adding or removing a table means adjusting these numbers so they keep rising
                // toward 98.
                Progress(1);

                var rows002 = source.GetAllRowsForAllAlternatives<msm_BBoundary>();
                cmd = null;
                foreach (var row in rows002)
                    target.Insert(row, ref cmd);
                Progress(2);

                var rows003 = source.GetAllRowsForAllAlternatives<msm_WQBoundaryProperties>();
                cmd = null;
                foreach (var row in rows003)
                    target.Insert(row, ref cmd);
                Progress(3);

                var rows004 = source.GetAllRowsForAllAlternatives<msm_ADComponent>();
                cmd = null;
                foreach (var row in rows004)
                    target.Insert(row, ref cmd);
                Progress(5);

                // Geometry tables fetch their rows and their geometries with two separate calls
                // and pair them by position. The nth row receives the nth geometry, so both lists
                // must be the same length and in the same order.
                var rows005 = source.GetAllRowsForAllAlternatives<msm_LoadPoint>();
                var geom005 = source.GetAllGeomsForAllAlternatives("msm_LoadPoint");
                cmd = null;
                index = 0;
                foreach (var row in rows005)
                {
                    // Example: for the third row, index is 2, so the row gets geom005[2].Value and
                    // index moves to 3. If the geometry list is shorter than the row list, this
                    // indexing throws, and the whole copy is rolled back.
                    row.GeometryWKB = geom005[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(6);

                // Same positional row-to-geometry pairing as msm_LoadPoint, with index reset to 0
                // first.
                var rows006 = source.GetAllRowsForAllAlternatives<msm_LoadPointConnection>();
                var geom006 = source.GetAllGeomsForAllAlternatives("msm_LoadPointConnection");
                cmd = null;
                index = 0;
                foreach (var row in rows006)
                {
                    row.GeometryWKB = geom006[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(7);

                var rows007 = source.GetAllRowsForAllAlternatives<ms_DPProfile>();
                cmd = null;
                foreach (var row in rows007)
                    target.Insert(row, ref cmd);
                Progress(8);

                var rows008 = source.GetAllRowsForAllAlternatives<ms_DPProfileD>();
                cmd = null;
                foreach (var row in rows008)
                    target.Insert(row, ref cmd);
                Progress(10);

                var rows009 = source.GetAllRowsForAllAlternatives<ms_DPPattern>();
                cmd = null;
                foreach (var row in rows009)
                    target.Insert(row, ref cmd);
                Progress(11);

                var rows010 = source.GetAllRowsForAllAlternatives<ms_DPPatternD>();
                cmd = null;
                foreach (var row in rows010)
                    target.Insert(row, ref cmd);
                Progress(12);

                var rows011 = source.GetAllRowsForAllAlternatives<ms_DPSchedule>();
                cmd = null;
                foreach (var row in rows011)
                    target.Insert(row, ref cmd);
                Progress(13);

                var rows012 = source.GetAllRowsForAllAlternatives<ms_DPSpecDay>();
                cmd = null;
                foreach (var row in rows012)
                    target.Insert(row, ref cmd);
                Progress(15);

                var rows013 = source.GetAllRowsForAllAlternatives<ms_CRS>();
                cmd = null;
                foreach (var row in rows013)
                    target.Insert(row, ref cmd);
                Progress(16);

                var rows014 = source.GetAllRowsForAllAlternatives<ms_CRSD>();
                cmd = null;
                foreach (var row in rows014)
                    target.Insert(row, ref cmd);
                Progress(17);

                var rows015 = source.GetAllRowsForAllAlternatives<ms_ProcessedCRSD>();
                cmd = null;
                foreach (var row in rows015)
                    target.Insert(row, ref cmd);
                Progress(18);

                // Geometry table again: rows and WKB are matched by the shared index, which
                // restarts at 0 for this table.
                var rows021 = source.GetAllRowsForAllAlternatives<msm_Link>();
                var geom021 = source.GetAllGeomsForAllAlternatives("msm_Link");
                cmd = null;
                index = 0;
                foreach (var row in rows021)
                {
                    row.GeometryWKB = geom021[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(20);

                var rows022 = source.GetAllRowsForAllAlternatives<ms_Material>();
                cmd = null;
                foreach (var row in rows022)
                    target.Insert(row, ref cmd);
                Progress(21);

                var rows023 = source.GetAllRowsForAllAlternatives<ms_Topo>();
                cmd = null;
                foreach (var row in rows023)
                    target.Insert(row, ref cmd);
                Progress(22);

                var rows024 = source.GetAllRowsForAllAlternatives<ms_TopoD>();
                cmd = null;
                foreach (var row in rows024)
                    target.Insert(row, ref cmd);
                Progress(24);

                // The same pairing applies to nodes, weirs, valves, orifices, curb inlets, pumps,
                // catchments and catchment connections below. Each one resets cmd and index before
                // its loop.
                var rows025 = source.GetAllRowsForAllAlternatives<msm_Node>();
                var geom025 = source.GetAllGeomsForAllAlternatives("msm_Node");
                cmd = null;
                index = 0;
                foreach (var row in rows025)
                {
                    row.GeometryWKB = geom025[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(25);

                var rows026 = source.GetAllRowsForAllAlternatives<msm_Weir>();
                var geom026 = source.GetAllGeomsForAllAlternatives("msm_Weir");
                cmd = null;
                index = 0;
                foreach (var row in rows026)
                {
                    row.GeometryWKB = geom026[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(26);

                var rows027 = source.GetAllRowsForAllAlternatives<msm_Valve>();
                var geom027 = source.GetAllGeomsForAllAlternatives("msm_Valve");
                cmd = null;
                index = 0;
                foreach (var row in rows027)
                {
                    row.GeometryWKB = geom027[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(27);

                var rows028 = source.GetAllRowsForAllAlternatives<msm_Orifice>();
                var geom028 = source.GetAllGeomsForAllAlternatives("msm_Orifice");
                cmd = null;
                index = 0;
                foreach (var row in rows028)
                {
                    row.GeometryWKB = geom028[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(29);

                var rows029 = source.GetAllRowsForAllAlternatives<msm_OnGrade>();
                cmd = null;
                foreach (var row in rows029)
                    target.Insert(row, ref cmd);
                Progress(30);

                var rows030 = source.GetAllRowsForAllAlternatives<msm_OnGradeD>();
                cmd = null;
                foreach (var row in rows030)
                    target.Insert(row, ref cmd);
                Progress(31);

                var rows031 = source.GetAllRowsForAllAlternatives<msm_CurbInlet>();
                var geom031 = source.GetAllGeomsForAllAlternatives("msm_CurbInlet");
                cmd = null;
                index = 0;
                foreach (var row in rows031)
                {
                    row.GeometryWKB = geom031[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(32);

                var rows032 = source.GetAllRowsForAllAlternatives<msm_Pump>();
                var geom032 = source.GetAllGeomsForAllAlternatives("msm_Pump");
                cmd = null;
                index = 0;
                foreach (var row in rows032)
                {
                    row.GeometryWKB = geom032[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(34);

                var rows033 = source.GetAllRowsForAllAlternatives<msm_LossPar>();
                cmd = null;
                foreach (var row in rows033)
                    target.Insert(row, ref cmd);
                Progress(35);

                // Catchment rows take their geometry the same way. A mismatch in count between
                // rows and geometries breaks this step just as it does for the network tables.
                var rows034 = source.GetAllRowsForAllAlternatives<msm_Catchment>();
                var geom034 = source.GetAllGeomsForAllAlternatives("msm_Catchment");
                cmd = null;
                index = 0;
                foreach (var row in rows034)
                {
                    row.GeometryWKB = geom034[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(36);

                var rows035 = source.GetAllRowsForAllAlternatives<msm_CatchCon>();
                var geom035 = source.GetAllGeomsForAllAlternatives("msm_CatchCon");
                cmd = null;
                index = 0;
                foreach (var row in rows035)
                {
                    row.GeometryWKB = geom035[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(37);

                var rows040 = source.GetAllRowsForAllAlternatives<msm_HParRDII>();
                cmd = null;
                foreach (var row in rows040)
                    target.Insert(row, ref cmd);
                Progress(39);

                var rows041 = source.GetAllRowsForAllAlternatives<ms_Tab>();
                cmd = null;
                foreach (var row in rows041)
                    target.Insert(row, ref cmd);
                Progress(40);

                var rows042 = source.GetAllRowsForAllAlternatives<ms_TabD>();
                cmd = null;
                foreach (var row in rows042)
                    target.Insert(row, ref cmd);
                Progress(41);

                var rows043 = source.GetAllRowsForAllAlternatives<msm_HParA>();
                cmd = null;
                foreach (var row in rows043)
                    target.Insert(row, ref cmd);
                Progress(43);

                var rows044 = source.GetAllRowsForAllAlternatives<msm_HParB>();
                cmd = null;
                foreach (var row in rows044)
                    target.Insert(row, ref cmd);
                Progress(44);

                var rows045 = source.GetAllRowsForAllAlternatives<msm_HParC>();
                cmd = null;
                foreach (var row in rows045)
                    target.Insert(row, ref cmd);
                Progress(45);

                var rows046 = source.GetAllRowsForAllAlternatives<msm_Option>();
                cmd = null;
                foreach (var row in rows046)
                    target.Insert(row, ref cmd);
                Progress(46);

                var rows047 = source.GetAllRowsForAllAlternatives<msm_RTCSensor>();
                cmd = null;
                foreach (var row in rows047)
                    target.Insert(row, ref cmd);
                Progress(48);

                var rows048 = source.GetAllRowsForAllAlternatives<msm_RTC>();
                cmd = null;
                foreach (var row in rows048)
                    target.Insert(row, ref cmd);
                Progress(49);

                var rows049 = source.GetAllRowsForAllAlternatives<msm_RTCRule>();
                cmd = null;
                foreach (var row in rows049)
                    target.Insert(row, ref cmd);
                Progress(50);

                var rows050 = source.GetAllRowsForAllAlternatives<msm_RTCPID>();
                cmd = null;
                foreach (var row in rows050)
                    target.Insert(row, ref cmd);
                Progress(51);

                var rows051 = source.GetAllRowsForAllAlternatives<msm_ResultSelectionQuantity>();
                cmd = null;
                foreach (var row in rows051)
                    target.Insert(row, ref cmd);
                Progress(53);

                var rows052 = source.GetAllRowsForAllAlternatives<msm_RS>();
                cmd = null;
                foreach (var row in rows052)
                    target.Insert(row, ref cmd);
                Progress(54);

                var rows053 = source.GetAllRowsForAllAlternatives<msm_LTSJobStart>();
                cmd = null;
                foreach (var row in rows053)
                    target.Insert(row, ref cmd);
                Progress(55);

                var rows054 = source.GetAllRowsForAllAlternatives<msm_LTSJobStop>();
                cmd = null;
                foreach (var row in rows054)
                    target.Insert(row, ref cmd);
                Progress(56);

                var rows055 = source.GetAllRowsForAllAlternatives<msm_LTSRunS>();
                cmd = null;
                foreach (var row in rows055)
                    target.Insert(row, ref cmd);
                Progress(58);

                var rows056 = source.GetAllRowsForAllAlternatives<msm_LTSRunM>();
                cmd = null;
                foreach (var row in rows056)
                    target.Insert(row, ref cmd);
                Progress(59);

                var rows057 = source.GetAllRowsForAllAlternatives<msm_LTSInit>();
                cmd = null;
                foreach (var row in rows057)
                    target.Insert(row, ref cmd);
                Progress(60);

                var rows058 = source.GetAllRowsForAllAlternatives<msm_LTSInito>();
                cmd = null;
                foreach (var row in rows058)
                    target.Insert(row, ref cmd);
                Progress(62);

                var rows059 = source.GetAllRowsForAllAlternatives<msm_LTSResult>();
                cmd = null;
                foreach (var row in rows059)
                    target.Insert(row, ref cmd);
                Progress(63);

                var rows060 = source.GetAllRowsForAllAlternatives<msm_LTSResultLocal>();
                cmd = null;
                foreach (var row in rows060)
                    target.Insert(row, ref cmd);
                Progress(64);

                var rows061 = source.GetAllRowsForAllAlternatives<msm_ADComponentIni>();
                cmd = null;
                foreach (var row in rows061)
                    target.Insert(row, ref cmd);
                Progress(65);

                var rows062 = source.GetAllRowsForAllAlternatives<msm_ADDispersion>();
                cmd = null;
                foreach (var row in rows062)
                    target.Insert(row, ref cmd);
                Progress(67);

                var rows063 = source.GetAllRowsForAllAlternatives<msm_ADDispersionLocal>();
                cmd = null;
                foreach (var row in rows063)
                    target.Insert(row, ref cmd);
                Progress(68);

                var rows064 = source.GetAllRowsForAllAlternatives<m_Status>();
                cmd = null;
                foreach (var row in rows064)
                    target.Insert(row, ref cmd);
                Progress(69);

                var rows065 = source.GetAllRowsForAllAlternatives<m_Media>();
                cmd = null;
                foreach (var row in rows065)
                    target.Insert(row, ref cmd);
                Progress(70);

                var rows066 = source.GetAllRowsForAllAlternatives<m_Selection>();
                cmd = null;
                foreach (var row in rows066)
                    target.Insert(row, ref cmd);
                Progress(72);

                // Scenario-management alternatives and scenarios are copied as ordinary row types
                // here. Their extra bookkeeping tables follow after msm_HtmlSummary and are not
                // read through GetAllRowsForAllAlternatives.
                var rows067 = source.GetAllRowsForAllAlternatives<m_ScenarioManagementAlternative>();
                cmd = null;
                foreach (var row in rows067)
                    target.Insert(row, ref cmd);
                Progress(73);

                var rows068 = source.GetAllRowsForAllAlternatives<m_Bookmark>();
                cmd = null;
                foreach (var row in rows068)
                    target.Insert(row, ref cmd);
                Progress(74);

                var rows069 = source.GetAllRowsForAllAlternatives<m_ScenarioManagementScenario>();
                cmd = null;
                foreach (var row in rows069)
                    target.Insert(row, ref cmd);
                Progress(75);

                var rows076 = source.GetAllRowsForAllAlternatives<msm_RRProject>();
                cmd = null;
                foreach (var row in rows076)
                    target.Insert(row, ref cmd);
                Progress(77);

                var rows077 = source.GetAllRowsForAllAlternatives<msm_HDProject>();
                cmd = null;
                foreach (var row in rows077)
                    target.Insert(row, ref cmd);
                Progress(78);

                var rows078 = source.GetAllRowsForAllAlternatives<msm_LIDusage>();
                cmd = null;
                foreach (var row in rows078)
                    target.Insert(row, ref cmd);
                Progress(79);

                var rows079 = source.GetAllRowsForAllAlternatives<msm_LIDcontrol>();
                cmd = null;
                foreach (var row in rows079)
                    target.Insert(row, ref cmd);
                Progress(81);

                // Station and station-connection rows also carry geometry, paired by position like
                // the network tables.
                var rows080 = source.GetAllRowsForAllAlternatives<m_Station>();
                var geom080 = source.GetAllGeomsForAllAlternatives("m_Station");
                cmd = null;
                index = 0;
                foreach (var row in rows080)
                {
                    row.GeometryWKB = geom080[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(82);

                var rows081 = source.GetAllRowsForAllAlternatives<m_StationCon>();
                var geom081 = source.GetAllGeomsForAllAlternatives("m_StationCon");
                cmd = null;
                index = 0;
                foreach (var row in rows081)
                {
                    row.GeometryWKB = geom081[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(83);

                var rows083 = source.GetAllRowsForAllAlternatives<m_Measurement>();
                cmd = null;
                foreach (var row in rows083)
                    target.Insert(row, ref cmd);
                Progress(84);

                var rows084 = source.GetAllRowsForAllAlternatives<msm_ECOLABTemplate>();
                cmd = null;
                foreach (var row in rows084)
                    target.Insert(row, ref cmd);
                Progress(86);

                var rows085 = source.GetAllRowsForAllAlternatives<msm_ECOLABComponent>();
                cmd = null;
                foreach (var row in rows085)
                    target.Insert(row, ref cmd);
                Progress(87);

                var rows086 = source.GetAllRowsForAllAlternatives<msm_ECOLABForcing>();
                cmd = null;
                foreach (var row in rows086)
                    target.Insert(row, ref cmd);
                Progress(88);

                var rows087 = source.GetAllRowsForAllAlternatives<msm_ECOLABCoeff>();
                cmd = null;
                foreach (var row in rows087)
                    target.Insert(row, ref cmd);
                Progress(89);

                var rows088 = source.GetAllRowsForAllAlternatives<m_StatusCode>();
                cmd = null;
                foreach (var row in rows088)
                    target.Insert(row, ref cmd);
                Progress(91);

                var rows089 = source.GetAllRowsForAllAlternatives<msm_2DOverland>();
                cmd = null;
                foreach (var row in rows089)
                    target.Insert(row, ref cmd);
                Progress(92);

                // Last geometry table in the sequence; after it, only tables without geometry
                // remain before the raw SQL copies.
                var rows090 = source.GetAllRowsForAllAlternatives<ms_2DInitialCondition>();
                var geom090 = source.GetAllGeomsForAllAlternatives("ms_2DInitialCondition");
                cmd = null;
                index = 0;
                foreach (var row in rows090)
                {
                    row.GeometryWKB = geom090[index++].Value;
                    target.Insert(row, ref cmd);
                }
                Progress(93);

                var rows091 = source.GetAllRowsForAllAlternatives<ms_2DBedResistance>();
                cmd = null;
                foreach (var row in rows091)
                    target.Insert(row, ref cmd);
                Progress(94);

                var rows092 = source.GetAllRowsForAllAlternatives<ms_2DBoundary>();
                cmd = null;
                foreach (var row in rows092)
                    target.Insert(row, ref cmd);
                Progress(96);

                var rows093 = source.GetAllRowsForAllAlternatives<msm_SWQPollutant>();
                cmd = null;
                foreach (var row in rows093)
                    target.Insert(row, ref cmd);
                Progress(97);

                var rows094 = source.GetAllRowsForAllAlternatives<msm_HtmlSummary>();
                cmd = null;
                foreach (var row in rows094)
                    target.Insert(row, ref cmd);
                Progress(98);

                // The three bookkeeping tables are copied with commands built directly on the
                // target connection instead of Insert. Each runs on the connection that received
                // BEGIN TRANSACTION, so its rows are covered by the same COMMIT or ROLLBACK.
                cmd = target.DbConnection.CreateCommand();
                try
                {
                    // The column list and parameter names must match the SELECT below column for
                    // column. Only the muid, tablename, altid and fieldname columns are copied.
                    cmd.CommandText = "INSERT INTO m_scenariomanagementupdatedfields (muid,tablename,altid,fieldname) VALUES (@muid,@tablename,@altid,@fieldname)";
                    // Parameters are created without values or types. One command with these four
                    // parameters is reused for every source row, and only the values change inside
                    // the loop.
                    var param = cmd.CreateParameter();

                    param.ParameterName = "@muid";
                    cmd.Parameters.Add(param);

                    param = cmd.CreateParameter();
                    param.ParameterName = "@tablename";
                    cmd.Parameters.Add(param);

                    param = cmd.CreateParameter();
                    param.ParameterName = "@altid";
                    cmd.Parameters.Add(param);

                    param = cmd.CreateParameter();
                    param.ParameterName = "@fieldname";
                    cmd.Parameters.Add(param);

                    try
                    {
                        // The source keeps one open reader, which Read and the Get calls refer to.
                        // It has to be closed before the next ExecuteSqlReader on the source,
                        // which the finally below makes sure of.
                        source.ExecuteSqlReader("SELECT muid, tablename, altid, fieldname FROM m_scenariomanagementupdatedfields");
                        // Get indices follow the SELECT order: muid 0, tablename 1, altid 2 (read
                        // as an int), fieldname 3. An empty table skips the loop, and nothing is
                        // inserted.
                        while (source.Read())
                        {
                            ((IDataParameter)cmd.Parameters["@muid"]).Value = source.GetString(0);
                            ((IDataParameter)cmd.Parameters["@tablename"]).Value = source.GetString(1);
                            ((IDataParameter)cmd.Parameters["@altid"]).Value = source.GetInt(2);
                            ((IDataParameter)cmd.Parameters["@fieldname"]).Value = source.GetString(3);
                            // One INSERT per source row. The statement is not committed on its
                            // own; it becomes permanent only at the COMMIT below.
                            cmd.ExecuteNonQuery();
                        }

                    }
                    finally
                    {
                        // The reader is closed whether or not an insert failed, so the source is
                        // not left with an open reader when the exception reaches the outer catch.
                        source.CloseSqlReader();
                    }
                }
                finally
                {
                    // The command is disposed whether or not the insert loop threw, and any
                    // exception keeps propagating to the outer catch, which rolls back.
                    if (cmd != null)
                        cmd.Dispose();
                }

                // Same read-and-insert pattern for deleted-row records: altid 0 as int, tablename
                // 1 and deletedmuid 2 as strings, inserted through one reused three-parameter
                // command.
                cmd = target.DbConnection.CreateCommand();
                try
                {
                    cmd.CommandText = "INSERT INTO m_scenariomanagementdeletedrows (altid,tablename,deletedmuid) VALUES (@altid,@tablename,@deletedmuid)";
                    var param = cmd.CreateParameter();

                    param.ParameterName = "@altid";
                    cmd.Parameters.Add(param);

                    param = cmd.CreateParameter();
                    param.ParameterName = "@tablename";
                    cmd.Parameters.Add(param);

                    param = cmd.CreateParameter();
                    param.ParameterName = "@deletedmuid";
                    cmd.Parameters.Add(param);

                    try
                    {
                        // Column order here has to match the Get indices in the loop and the
                        // parameter names of the INSERT above.
                        source.ExecuteSqlReader("SELECT altid, tablename, deletedmuid FROM m_scenariomanagementdeletedrows");
                        while (source.Read())
                        {
                            ((IDataParameter)cmd.Parameters["@altid"]).Value = source.GetInt(0);
                            ((IDataParameter)cmd.Parameters["@tablename"]).Value = source.GetString(1);
                            ((IDataParameter)cmd.Parameters["@deletedmuid"]).Value = source.GetString(2);
                            cmd.ExecuteNonQuery();
                        }

                    }
                    finally
                    {
                        // The reader is closed before the next ExecuteSqlReader on the source
                        // opens a new one for the activation times.
                        source.CloseSqlReader();
                    }
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }

                // Copies each scenario's activation time. The value is read with GetDateTime and
                // handed to the target parameter as a DateTime, not as a string.
                cmd = target.DbConnection.CreateCommand();
                try
                {
                    cmd.CommandText = "INSERT INTO m_scenariomanagementactivationtime (scenariomuid,activationtime) VALUES (@scenariomuid,@activationtime)";
                    var param = cmd.CreateParameter();

                    param.ParameterName = "@scenariomuid";
                    cmd.Parameters.Add(param);

                    param = cmd.CreateParameter();
                    param.ParameterName = "@activationtime";
                    cmd.Parameters.Add(param);

                    try
                    {
                        source.ExecuteSqlReader("SELECT scenariomuid, activationtime FROM m_scenariomanagementactivationtime");
                        while (source.Read())
                        {
                            ((IDataParameter)cmd.Parameters["@scenariomuid"]).Value = source.GetString(0);
                            ((IDataParameter)cmd.Parameters["@activationtime"]).Value = source.GetDateTime(1);
                            // Runs once for each scenariomuid row returned by the source, with no
                            // check for duplicates.
                            cmd.ExecuteNonQuery();
                        }

                    }
                    finally
                    {
                        source.CloseSqlReader();
                    }
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }

                // Reached only when every table and all three bookkeeping copies have succeeded;
                // all inserts since BEGIN TRANSACTION become visible together.
                target.ExecuteSqlNonQuery("COMMIT;");
            }
            catch
            {
                // Discards every insert made since BEGIN TRANSACTION. The steps after it then
                // reverse the setup made before the transaction, which ROLLBACK does not cover.
                target.ExecuteSqlNonQuery("ROLLBACK;");
                // Restore order mirrors the setup in reverse: spatial indices, normal indices,
                // then write settings.
                target.ReCreateSpatialIndices();
                target.AddIndices();
                target.DisableFastWriteOptmizations();
                target.DbCopyMode = false;
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // sees what actually failed.
                throw;
            }
            // Success path: same restoration as the catch block. It runs after COMMIT, so indices
            // are rebuilt once over the committed data rather than updated row by row.
            target.ReCreateSpatialIndices();
            target.AddIndices();
            target.DisableFastWriteOptmizations();
            // The active scenario name is read back from the target's freshly copied data. The
            // manager's scenario and alternative structure is then rebuilt from it, and the base
            // scenario is activated. The casts need target.ScenarioManager to be a
            // ScenarioManager, or they throw InvalidCastException.
            string activeScenario = target.LoadActiveScenario();
            ((ScenarioManager)target.ScenarioManager).LoadScenarioAndAlternativeStructure(activeScenario);
            ((ScenarioManager)target.ScenarioManager).Activate(target.ScenarioManager.BaseScenario, null);
            // 100 is reported only after the scenario has been activated, so a caller that sees
            // 100 knows the target is fully loaded.
            Progress(100);
            // Clearing the flag is the last step, after indices, write settings and scenario state
            // are restored.
            target.DbCopyMode = false;
        }
    }
}
