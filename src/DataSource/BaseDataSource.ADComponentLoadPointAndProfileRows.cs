/*
 * Writes rows for several model tables (water quality boundary properties, AD components, load
 * points, load point connections, DP profiles and DP profile detail rows) through commands created
 * on DbConnection. CreateCommand overloads build an unexecuted, parameterised single-row INSERT
 * with the active column fixed to the literal 1. Insert overloads fill such a command for one
 * record and run it, reusing the command the caller passes back in on later calls. MultiInsert
 * overloads build and run one multi-row INSERT for a whole batch, using numbered parameter names.
 * Both insert paths read the scenario manager's current alternative for the table. Insert writes a
 * row only in copy mode or when the record's AltID matches, while MultiInsert stamps each record
 * with the current AltID unless it is -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Schema;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Math.Expression;
using System.Globalization;
using System.Text;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    /// Class BaseDataSource
    /// </summary>
    public abstract partial class BaseDataSource : IDataSource
    {
        /// <summary>
        /// Inserts one water quality boundary property record when copy mode is on or the record
        /// belongs to the current alternative. Otherwise it passes the record to
        /// SetValueOfAlternative. The caller owns command: pass null on the first call and the same
        /// variable afterwards. The command built on first use is then reused, and only its
        /// parameter values change between records.
        /// </summary>
        public Boolean Insert(msm_WQBoundaryProperties mymsm_WQBoundaryProperties, ref IDbCommand command)
        {
            // The current alternative is looked up by table name on every call, so switching
            // alternatives between calls changes which records are written as rows.
            int activeAltIniD = _scenarioManager.GetCurrentAlternative("msm_WQBoundaryProperties").AltID;

            // Copy mode skips the alternative check, so the record is written with its own AltID.
            // Otherwise the AltIDs must match: with current AltID 3, a record with AltID 3 is
            // inserted and a record with AltID 5 takes the else branch.
            if (_dbCopyMode || activeAltIniD == mymsm_WQBoundaryProperties.AltID)
            {
                // A non-null command is expected to come from an earlier call for this same table,
                // because the parameters below are looked up by name and must already exist on it.
                if (command == null)
                {
                    command = CreateCommand(mymsm_WQBoundaryProperties);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_WQBoundaryProperties.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_WQBoundaryProperties.AltID;
                ((IDataParameter)command.Parameters["@BoundaryID"]).Value = mymsm_WQBoundaryProperties.BoundaryID;
                ((IDataParameter)command.Parameters["@WQBoundaryTypeNo"]).Value = mymsm_WQBoundaryProperties.WQBoundaryTypeNo;
                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_WQBoundaryProperties.Description;
                ((IDataParameter)command.Parameters["@VariationNo"]).Value = mymsm_WQBoundaryProperties.VariationNo;
                ((IDataParameter)command.Parameters["@ConstantValue"]).Value = mymsm_WQBoundaryProperties.ConstantValue;
                ((IDataParameter)command.Parameters["@CyclicValue"]).Value = mymsm_WQBoundaryProperties.CyclicValue;
                ((IDataParameter)command.Parameters["@DPProfileID"]).Value = mymsm_WQBoundaryProperties.DPProfileID;
                ((IDataParameter)command.Parameters["@TrapComponentID"]).Value = mymsm_WQBoundaryProperties.TrapComponentID;
                ((IDataParameter)command.Parameters["@TrapFractionID"]).Value = mymsm_WQBoundaryProperties.TrapFractionID;
                ((IDataParameter)command.Parameters["@TSConnection"]).Value = mymsm_WQBoundaryProperties.TSConnection;
                ((IDataParameter)command.Parameters["@DataTypeName"]).Value = mymsm_WQBoundaryProperties.DataTypeName;
                ((IDataParameter)command.Parameters["@TimeseriesName"]).Value = mymsm_WQBoundaryProperties.TimeseriesName;
                ((IDataParameter)command.Parameters["@StartupNo"]).Value = mymsm_WQBoundaryProperties.StartupNo;
                ((IDataParameter)command.Parameters["@StartupValue"]).Value = mymsm_WQBoundaryProperties.StartupValue;
                ((IDataParameter)command.Parameters["@StartupTime"]).Value = mymsm_WQBoundaryProperties.StartupTime;
                ((IDataParameter)command.Parameters["@Fraction"]).Value = mymsm_WQBoundaryProperties.Fraction;
                // Each call inserts exactly one row using the values just assigned, so a loop of n
                // records runs n statements on the same command.
                command.ExecuteNonQuery();
            }
            else
            {
                // No row is inserted on this path. SetValueOfAlternative receives the table name,
                // the record's MUID, the column Active, the value 1, the record's own AltID and
                // null.
                SetValueOfAlternative("msm_WQBoundaryProperties", mymsm_WQBoundaryProperties.MUID, "Active", 1, mymsm_WQBoundaryProperties.AltID, null);
            }
            // The result is true on both branches, so callers cannot use it to tell a row insert
            // from the alternative path.
            return true;
        }

        /// <summary>
        /// Builds the single-row INSERT for msm_ADComponent with four named parameters and no
        /// values. Insert assigns the values per record before each execution.
        /// </summary>
        public IDbCommand CreateCommand(msm_ADComponent mymsm_ADComponent)
        {
            var cmd = DbConnection.CreateCommand();
            // This text has no format placeholders, so String.Format ignores the function name,
            // SRID and column arguments, and the statement carries no geometry.
            cmd.CommandText = String.Format("INSERT INTO msm_ADComponent (muid,altid,active,decayconst,typeno) VALUES (@MUID,@AltID,1,@DecayConst,@TypeNo);", GetGeomFromWKBFunction(), SRID, "geometry");
            var p1 = cmd.CreateParameter();
            p1.ParameterName = "@MUID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@AltID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@DecayConst"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@TypeNo"; cmd.Parameters.Add(p1);
            return cmd;
        }

        /// <summary>
        /// Inserts a whole batch of AD components in one statement, with one numbered parameter set
        /// per record. It returns the executed command, or null when the batch is empty and nothing
        /// is run. Each element is cast with as to msm_ADComponent, so the batch is expected to
        /// hold only that type.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_ADComponent, msm_ADComponent first)
        {
            if (!mymsm_ADComponent.Any()) return null;
            var cmd = DbConnection.CreateCommand();
            var sb = new StringBuilder();

            int alIndex = -1;
            // Each record in the batch is given the current alternative's AltID before its
            // parameters are read, which changes the caller's objects. A current AltID of -1
            // leaves each record's own AltID in place.
            alIndex = _scenarioManager.GetCurrentAlternative("msm_ADComponent").AltID;
            var insert = "INSERT INTO msm_ADComponent (muid,altid,active,decayconst,typeno";
            sb.Append(insert);
            sb.Append(") VALUES ");
            int i = 0;
            foreach (var mymsm_ADComponents in mymsm_ADComponent)
            {
                var mymsm_ADComponentx = mymsm_ADComponents as msm_ADComponent;
                if (alIndex != -1)
                    mymsm_ADComponentx.AltID = alIndex;
                // The loop counter, formatted with the invariant culture, suffixes every parameter
                // name so rows do not collide. The first record uses @MUID0 and @AltID0, the
                // second @MUID1 and @AltID1, and so on.
                string px = i.ToString(CultureInfo.InvariantCulture);
                // Each row opens with its MUID and AltID parameters and the literal 1 for active,
                // in the same order as the column list.
                sb.Append("(@MUID" + px + ",@AltID" + px + ",1");
                var p1 = cmd.CreateParameter();
                p1.ParameterName = "@MUID" + px; p1.Value = mymsm_ADComponentx.MUID; cmd.Parameters.Add(p1);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@AltID" + px; p1.Value = mymsm_ADComponentx.AltID; cmd.Parameters.Add(p1);
                sb.Append(",@DecayConst" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@DecayConst" + px; p1.Value = mymsm_ADComponentx.DecayConst; cmd.Parameters.Add(p1);
                sb.Append(",@TypeNo" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@TypeNo" + px; p1.Value = mymsm_ADComponentx.TypeNo; cmd.Parameters.Add(p1);
                // Every row ends with a comma, so after the loop the text carries one extra comma
                // after the last row.
                sb.Append("),");
                i++;
            }

            // Drops that trailing comma. For two records the text becomes INSERT INTO
            // msm_ADComponent (muid,altid,active,decayconst,typeno) VALUES
            // (@MUID0,@AltID0,1,@DecayConst0,@TypeNo0),(@MUID1,@AltID1,1,@DecayConst1,@TypeNo1),
            // with eight parameters.
            sb.Remove(sb.Length - 1, 1);
            cmd.CommandText = sb.ToString();
            // The whole batch goes to the database as one statement, so its parameter count grows
            // by four per record.
            cmd.ExecuteNonQuery();
            return cmd;
        }

        public Boolean Insert(msm_ADComponent mymsm_ADComponent, ref IDbCommand command)
        {
            int activeAltIniD = _scenarioManager.GetCurrentAlternative("msm_ADComponent").AltID;

            if (_dbCopyMode || activeAltIniD == mymsm_ADComponent.AltID)
            {
                if (command == null)
                {
                    command = CreateCommand(mymsm_ADComponent);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_ADComponent.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_ADComponent.AltID;
                ((IDataParameter)command.Parameters["@DecayConst"]).Value = mymsm_ADComponent.DecayConst;
                ((IDataParameter)command.Parameters["@TypeNo"]).Value = mymsm_ADComponent.TypeNo;
                command.ExecuteNonQuery();
            }
            else
            {
                SetValueOfAlternative("msm_ADComponent", mymsm_ADComponent.MUID, "Active", 1, mymsm_ADComponent.AltID, null);
            }
            return true;
        }

        public IDbCommand CreateCommand(msm_LoadPoint mymsm_LoadPoint)
        {
            var cmd = DbConnection.CreateCommand();
            // Placeholder {2} becomes the column name geometry. {0}(@wkb, {1}) becomes a call to
            // the function named by GetGeomFromWKBFunction with the WKB parameter and SRID, so the
            // geometry is converted inside the statement.
            cmd.CommandText = String.Format("INSERT INTO msm_LoadPoint (muid,altid,active,loadcategoryno,loadflow,loadunits,loadconnectiontypeno,nodeid,linkid,startchainage,endchainage,description,datasource,assetname,loadowner,loadlocation,date,{2}) VALUES (@MUID,@AltID,1,@LoadCategoryNo,@LoadFlow,@LoadUnits,@LoadConnectionTypeNo,@NodeId,@LinkId,@StartChainage,@EndChainage,@Description,@DataSource,@AssetName,@LoadOwner,@LoadLocation,@Date, {0}(@wkb, {1}));", GetGeomFromWKBFunction(), SRID, "geometry");
            var p1 = cmd.CreateParameter();
            p1.ParameterName = "@MUID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@AltID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LoadCategoryNo"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LoadFlow"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LoadUnits"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LoadConnectionTypeNo"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@NodeId"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LinkId"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@StartChainage"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@EndChainage"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@Description"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@DataSource"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@AssetName"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LoadOwner"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LoadLocation"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@Date"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            // Insert later sets @wkb to the record's GeometryWKB. It is the only parameter that is
            // wrapped in a function call rather than bound directly to a column.
            p1.ParameterName = "@wkb"; cmd.Parameters.Add(p1);
            return cmd;
        }

        /// <summary>
        /// Batch form of the load point insert, built like the AD component batch but with
        /// seventeen parameters per record. For an empty batch it returns null without touching the
        /// database.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LoadPoint, msm_LoadPoint first)
        {
            if (!mymsm_LoadPoint.Any()) return null;
            var cmd = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            int alIndex = -1;
            var geomCol = "geometry";
            // As in the other batch inserts, the current alternative's AltID overwrites each
            // record's AltID unless it is -1.
            alIndex = _scenarioManager.GetCurrentAlternative("msm_LoadPoint").AltID;
            var insert = "INSERT INTO msm_LoadPoint (muid,altid,active,loadcategoryno,loadflow,loadunits,loadconnectiontypeno,nodeid,linkid,startchainage,endchainage,description,datasource,assetname,loadowner,loadlocation,date";
            sb.Append(insert);
            // The geometry column closes the column list here, so each row's geometry value must
            // come last, matching the conversion appended at the end of the loop.
            sb.Append("," + geomCol + ") VALUES ");
            int i = 0;
            foreach (var mymsm_LoadPoints in mymsm_LoadPoint)
            {
                var mymsm_LoadPointx = mymsm_LoadPoints as msm_LoadPoint;
                if (alIndex != -1)
                    mymsm_LoadPointx.AltID = alIndex;
                string px = i.ToString(CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + px + ",@AltID" + px + ",1");
                var p1 = cmd.CreateParameter();
                p1.ParameterName = "@MUID" + px; p1.Value = mymsm_LoadPointx.MUID; cmd.Parameters.Add(p1);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@AltID" + px; p1.Value = mymsm_LoadPointx.AltID; cmd.Parameters.Add(p1);
                sb.Append(",@LoadCategoryNo" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LoadCategoryNo" + px; p1.Value = mymsm_LoadPointx.LoadCategoryNo; cmd.Parameters.Add(p1);
                sb.Append(",@LoadFlow" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LoadFlow" + px; p1.Value = mymsm_LoadPointx.LoadFlow; cmd.Parameters.Add(p1);
                sb.Append(",@LoadUnits" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LoadUnits" + px; p1.Value = mymsm_LoadPointx.LoadUnits; cmd.Parameters.Add(p1);
                sb.Append(",@LoadConnectionTypeNo" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LoadConnectionTypeNo" + px; p1.Value = mymsm_LoadPointx.LoadConnectionTypeNo; cmd.Parameters.Add(p1);
                sb.Append(",@NodeId" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@NodeId" + px; p1.Value = mymsm_LoadPointx.NodeId; cmd.Parameters.Add(p1);
                sb.Append(",@LinkId" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LinkId" + px; p1.Value = mymsm_LoadPointx.LinkId; cmd.Parameters.Add(p1);
                sb.Append(",@StartChainage" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@StartChainage" + px; p1.Value = mymsm_LoadPointx.StartChainage; cmd.Parameters.Add(p1);
                sb.Append(",@EndChainage" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@EndChainage" + px; p1.Value = mymsm_LoadPointx.EndChainage; cmd.Parameters.Add(p1);
                sb.Append(",@Description" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@Description" + px; p1.Value = mymsm_LoadPointx.Description; cmd.Parameters.Add(p1);
                sb.Append(",@DataSource" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@DataSource" + px; p1.Value = mymsm_LoadPointx.DataSource; cmd.Parameters.Add(p1);
                sb.Append(",@AssetName" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@AssetName" + px; p1.Value = mymsm_LoadPointx.AssetName; cmd.Parameters.Add(p1);
                sb.Append(",@LoadOwner" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LoadOwner" + px; p1.Value = mymsm_LoadPointx.LoadOwner; cmd.Parameters.Add(p1);
                sb.Append(",@LoadLocation" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LoadLocation" + px; p1.Value = mymsm_LoadPointx.LoadLocation; cmd.Parameters.Add(p1);
                sb.Append(",@Date" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@Date" + px; p1.Value = mymsm_LoadPointx.Date; cmd.Parameters.Add(p1);
                p1 = cmd.CreateParameter();
                // Each record's GeometryWKB gets its own numbered parameter; for example, the
                // third record uses @wkb2.
                p1.ParameterName = "@wkb" + px; p1.Value = mymsm_LoadPointx.GeometryWKB; cmd.Parameters.Add(p1);
                // Appends the geometry conversion and closes both the function call and the row.
                // The first record ends in , fn(@wkb0, srid)), where fn and srid come from
                // GetGeomFromWKBFunction and SRID.
                sb.Append(String.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), px, SRID));
                i++;
            }

            // Removes the comma left after the last row's closing parenthesis, so the statement
            // ends with the final row and no semicolon.
            sb.Remove(sb.Length - 1, 1);
            cmd.CommandText = sb.ToString();
            cmd.ExecuteNonQuery();
            return cmd;
        }

        public Boolean Insert(msm_LoadPoint mymsm_LoadPoint, ref IDbCommand command)
        {
            int activeAltIniD = _scenarioManager.GetCurrentAlternative("msm_LoadPoint").AltID;

            if (_dbCopyMode || activeAltIniD == mymsm_LoadPoint.AltID)
            {
                if (command == null)
                {
                    command = CreateCommand(mymsm_LoadPoint);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LoadPoint.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LoadPoint.AltID;
                ((IDataParameter)command.Parameters["@LoadCategoryNo"]).Value = mymsm_LoadPoint.LoadCategoryNo;
                ((IDataParameter)command.Parameters["@LoadFlow"]).Value = mymsm_LoadPoint.LoadFlow;
                ((IDataParameter)command.Parameters["@LoadUnits"]).Value = mymsm_LoadPoint.LoadUnits;
                ((IDataParameter)command.Parameters["@LoadConnectionTypeNo"]).Value = mymsm_LoadPoint.LoadConnectionTypeNo;
                ((IDataParameter)command.Parameters["@NodeId"]).Value = mymsm_LoadPoint.NodeId;
                ((IDataParameter)command.Parameters["@LinkId"]).Value = mymsm_LoadPoint.LinkId;
                ((IDataParameter)command.Parameters["@StartChainage"]).Value = mymsm_LoadPoint.StartChainage;
                ((IDataParameter)command.Parameters["@EndChainage"]).Value = mymsm_LoadPoint.EndChainage;
                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_LoadPoint.Description;
                ((IDataParameter)command.Parameters["@DataSource"]).Value = mymsm_LoadPoint.DataSource;
                ((IDataParameter)command.Parameters["@AssetName"]).Value = mymsm_LoadPoint.AssetName;
                ((IDataParameter)command.Parameters["@LoadOwner"]).Value = mymsm_LoadPoint.LoadOwner;
                ((IDataParameter)command.Parameters["@LoadLocation"]).Value = mymsm_LoadPoint.LoadLocation;
                ((IDataParameter)command.Parameters["@Date"]).Value = mymsm_LoadPoint.Date;
                ((IDataParameter)command.Parameters["@wkb"]).Value = mymsm_LoadPoint.GeometryWKB;
                command.ExecuteNonQuery();
            }
            else
            {
                SetValueOfAlternative("msm_LoadPoint", mymsm_LoadPoint.MUID, "Active", 1, mymsm_LoadPoint.AltID, null);
            }
            return true;
        }

        /// <summary>
        /// Builds the single-row INSERT for a load point connection. It has five named parameters:
        /// MUID, AltID, the load point and location ids, and the WKB bytes, which are converted at
        /// SRID through the function from GetGeomFromWKBFunction.
        /// </summary>
        public IDbCommand CreateCommand(msm_LoadPointConnection mymsm_LoadPointConnection)
        {
            var cmd = DbConnection.CreateCommand();
            cmd.CommandText = String.Format("INSERT INTO msm_LoadPointConnection (muid,altid,active,loadpointid,locationid,{2}) VALUES (@MUID,@AltID,1,@LoadPointId,@LocationId, {0}(@wkb, {1}));", GetGeomFromWKBFunction(), SRID, "geometry");
            var p1 = cmd.CreateParameter();
            p1.ParameterName = "@MUID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@AltID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LoadPointId"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@LocationId"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@wkb"; cmd.Parameters.Add(p1);
            return cmd;
        }

        /// <summary>
        /// Batch insert for load point connections with five parameters per record. Each row's
        /// geometry is appended last, as in the load point batch, and an empty batch returns null.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LoadPointConnection, msm_LoadPointConnection first)
        {
            if (!mymsm_LoadPointConnection.Any()) return null;
            var cmd = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            int alIndex = -1;
            var geomCol = "geometry";
            // The current alternative's AltID replaces each record's AltID before the row is
            // written, unless the lookup yields -1.
            alIndex = _scenarioManager.GetCurrentAlternative("msm_LoadPointConnection").AltID;
            var insert = "INSERT INTO msm_LoadPointConnection (muid,altid,active,loadpointid,locationid";
            sb.Append(insert);
            sb.Append("," + geomCol + ") VALUES ");
            int i = 0;
            foreach (var mymsm_LoadPointConnections in mymsm_LoadPointConnection)
            {
                var mymsm_LoadPointConnectionx = mymsm_LoadPointConnections as msm_LoadPointConnection;
                if (alIndex != -1)
                    mymsm_LoadPointConnectionx.AltID = alIndex;
                string px = i.ToString(CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + px + ",@AltID" + px + ",1");
                var p1 = cmd.CreateParameter();
                p1.ParameterName = "@MUID" + px; p1.Value = mymsm_LoadPointConnectionx.MUID; cmd.Parameters.Add(p1);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@AltID" + px; p1.Value = mymsm_LoadPointConnectionx.AltID; cmd.Parameters.Add(p1);
                sb.Append(",@LoadPointId" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LoadPointId" + px; p1.Value = mymsm_LoadPointConnectionx.LoadPointId; cmd.Parameters.Add(p1);
                sb.Append(",@LocationId" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@LocationId" + px; p1.Value = mymsm_LoadPointConnectionx.LocationId; cmd.Parameters.Add(p1);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@wkb" + px; p1.Value = mymsm_LoadPointConnectionx.GeometryWKB; cmd.Parameters.Add(p1);
                // Closes the conversion call and the row. For three records the rows end with
                // @wkb0, @wkb1 and @wkb2, and the final comma is removed after the loop.
                sb.Append(String.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), px, SRID));
                i++;
            }

            sb.Remove(sb.Length - 1, 1);
            cmd.CommandText = sb.ToString();
            cmd.ExecuteNonQuery();
            return cmd;
        }

        /// <summary>
        /// Writes one load point connection row through the reused command, or takes the
        /// alternative path. The geometry goes in as WKB bytes and is converted by the statement
        /// built in CreateCommand.
        /// </summary>
        public Boolean Insert(msm_LoadPointConnection mymsm_LoadPointConnection, ref IDbCommand command)
        {
            int activeAltIniD = _scenarioManager.GetCurrentAlternative("msm_LoadPointConnection").AltID;

            if (_dbCopyMode || activeAltIniD == mymsm_LoadPointConnection.AltID)
            {
                if (command == null)
                {
                    command = CreateCommand(mymsm_LoadPointConnection);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LoadPointConnection.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LoadPointConnection.AltID;
                ((IDataParameter)command.Parameters["@LoadPointId"]).Value = mymsm_LoadPointConnection.LoadPointId;
                ((IDataParameter)command.Parameters["@LocationId"]).Value = mymsm_LoadPointConnection.LocationId;
                ((IDataParameter)command.Parameters["@wkb"]).Value = mymsm_LoadPointConnection.GeometryWKB;
                command.ExecuteNonQuery();
            }
            else
            {
                SetValueOfAlternative("msm_LoadPointConnection", mymsm_LoadPointConnection.MUID, "Active", 1, mymsm_LoadPointConnection.AltID, null);
            }
            return true;
        }

        /// <summary>
        /// Builds the single-row INSERT for ms_DPProfile with its interpolation and data relation
        /// numbers. The text has no placeholders, so the format arguments go unused.
        /// </summary>
        public IDbCommand CreateCommand(ms_DPProfile myms_DPProfile)
        {
            var cmd = DbConnection.CreateCommand();
            cmd.CommandText = String.Format("INSERT INTO ms_DPProfile (muid,altid,active,interpolationno,datarelationno) VALUES (@MUID,@AltID,1,@InterpolationNo,@DataRelationNo);", GetGeomFromWKBFunction(), SRID, "geometry");
            var p1 = cmd.CreateParameter();
            p1.ParameterName = "@MUID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@AltID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@InterpolationNo"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@DataRelationNo"; cmd.Parameters.Add(p1);
            return cmd;
        }

        /// <summary>
        /// Batch insert for DP profiles with four parameters per record. It uses the same row
        /// layout, AltID stamping and trailing-comma removal as the AD component batch.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_DPProfile, ms_DPProfile first)
        {
            if (!myms_DPProfile.Any()) return null;
            var cmd = DbConnection.CreateCommand();
            var sb = new StringBuilder();

            int alIndex = -1;
            // The current alternative is read for ms_DPProfile specifically, and its AltID
            // replaces each record's AltID unless it is -1.
            alIndex = _scenarioManager.GetCurrentAlternative("ms_DPProfile").AltID;
            var insert = "INSERT INTO ms_DPProfile (muid,altid,active,interpolationno,datarelationno";
            sb.Append(insert);
            sb.Append(") VALUES ");
            int i = 0;
            foreach (var myms_DPProfiles in myms_DPProfile)
            {
                var myms_DPProfilex = myms_DPProfiles as ms_DPProfile;
                if (alIndex != -1)
                    myms_DPProfilex.AltID = alIndex;
                string px = i.ToString(CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + px + ",@AltID" + px + ",1");
                var p1 = cmd.CreateParameter();
                p1.ParameterName = "@MUID" + px; p1.Value = myms_DPProfilex.MUID; cmd.Parameters.Add(p1);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@AltID" + px; p1.Value = myms_DPProfilex.AltID; cmd.Parameters.Add(p1);
                sb.Append(",@InterpolationNo" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@InterpolationNo" + px; p1.Value = myms_DPProfilex.InterpolationNo; cmd.Parameters.Add(p1);
                sb.Append(",@DataRelationNo" + px);
                p1 = cmd.CreateParameter();
                p1.ParameterName = "@DataRelationNo" + px; p1.Value = myms_DPProfilex.DataRelationNo; cmd.Parameters.Add(p1);
                sb.Append("),");
                i++;
            }

            sb.Remove(sb.Length - 1, 1);
            cmd.CommandText = sb.ToString();
            cmd.ExecuteNonQuery();
            return cmd;
        }

        public Boolean Insert(ms_DPProfile myms_DPProfile, ref IDbCommand command)
        {
            int activeAltIniD = _scenarioManager.GetCurrentAlternative("ms_DPProfile").AltID;

            if (_dbCopyMode || activeAltIniD == myms_DPProfile.AltID)
            {
                if (command == null)
                {
                    command = CreateCommand(myms_DPProfile);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_DPProfile.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_DPProfile.AltID;
                ((IDataParameter)command.Parameters["@InterpolationNo"]).Value = myms_DPProfile.InterpolationNo;
                ((IDataParameter)command.Parameters["@DataRelationNo"]).Value = myms_DPProfile.DataRelationNo;
                command.ExecuteNonQuery();
            }
            else
            {
                SetValueOfAlternative("ms_DPProfile", myms_DPProfile.MUID, "Active", 1, myms_DPProfile.AltID, null);
            }
            return true;
        }

        /// <summary>
        /// Builds the single-row INSERT for ms_DPProfileD, holding ProfileID, Sqn, PatternID and
        /// ScheduleID alongside MUID and AltID, with six named parameters and active fixed to 1.
        /// </summary>
        public IDbCommand CreateCommand(ms_DPProfileD myms_DPProfileD)
        {
            var cmd = DbConnection.CreateCommand();
            cmd.CommandText = String.Format("INSERT INTO ms_DPProfileD (muid,altid,active,profileid,sqn,patternid,scheduleid) VALUES (@MUID,@AltID,1,@ProfileID,@Sqn,@PatternID,@ScheduleID);", GetGeomFromWKBFunction(), SRID, "geometry");
            var p1 = cmd.CreateParameter();
            p1.ParameterName = "@MUID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@AltID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@ProfileID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@Sqn"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@PatternID"; cmd.Parameters.Add(p1);
            p1 = cmd.CreateParameter();
            p1.ParameterName = "@ScheduleID"; cmd.Parameters.Add(p1);

            // The command is returned unexecuted with every parameter value still unset, so a
            // caller has to assign all six values before running it.
            return cmd;
        }
    }
}
