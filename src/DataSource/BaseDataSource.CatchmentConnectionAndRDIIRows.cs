/*
 * Writes catchment, catchment-connection and RDII parameter rows to the database through ADO.NET
 * commands. The single-row Insert methods take a command by ref. It is built once by the matching
 * CreateCommand overload, and each later call only rebinds parameter values by name and executes
 * again. MultiInsert instead builds one multi-row INSERT with numbered parameters per row and runs
 * it at once. The current alternative from _scenarioManager decides whether a row is inserted or
 * only flagged Active through SetValueOfAlternative, and MultiInsert stamps that alternative's
 * AltID onto every item. Geometry is passed as WKB bytes and converted in SQL by the function from
 * GetGeomFromWKBFunction with SRID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using System.Globalization;
using System.Linq;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
	public abstract partial class BaseDataSource : IDataSource
	{
		#region Command creation and insertion into database.

		/// <summary>
		/// Inserts one catchment row or only activates it in its alternative, then returns true.
		/// Callers loading many catchments should pass the same command variable on every call, so
		/// the statement and its parameters are built once and only the values change between
		/// executions.
		/// </summary>
		public bool Insert(msm_Catchment mymsm_Catchment, ref IDbCommand command)
		{
			// The alternative is looked up per table name, so catchments and connections can each
			// have a different current alternative.
			var scenario = _scenarioManager.GetCurrentAlternative("msm_Catchment");

			// Copy mode inserts every row whatever its AltID. Otherwise only rows of the current
			// alternative are inserted: with current AltID 0, a row with AltID 0 is inserted,
			// while a row with AltID 3 goes to the else branch.
			if (_dbCopyMode ||
			    scenario.AltID == mymsm_Catchment.AltID)
			{
				// The command passed in must be one built for catchments, because every value
				// below is looked up by parameter name such as "@Area" or "@ModelUHMCp".
				if (command == null)
				{
					// After this first call the new command goes back to the caller through ref,
					// so the next call skips creation and reuses it.
					command = CreateCommand(mymsm_Catchment);
				}

				((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_Catchment.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_Catchment.AltID;
				((IDataParameter)command.Parameters["@Area"]).Value = mymsm_Catchment.Area;
				((IDataParameter)command.Parameters["@Persons"]).Value = mymsm_Catchment.Persons;
				((IDataParameter)command.Parameters["@HydrologicalModelNo"]).Value = mymsm_Catchment.HydrologicalModelNo;
				((IDataParameter)command.Parameters["@AddFlowNo"]).Value = mymsm_Catchment.AddFlowNo;
				((IDataParameter)command.Parameters["@AddFlow"]).Value = mymsm_Catchment.AddFlow;
				((IDataParameter)command.Parameters["@RdiiNo"]).Value = mymsm_Catchment.RdiiNo;
				((IDataParameter)command.Parameters["@RdiiArea"]).Value = mymsm_Catchment.RdiiArea;
				((IDataParameter)command.Parameters["@ParRdiiID"]).Value = mymsm_Catchment.ParRdiiID;
				((IDataParameter)command.Parameters["@ModelAImpArea"]).Value = mymsm_Catchment.ModelAImpArea;
				((IDataParameter)command.Parameters["@ModelAParAID"]).Value = mymsm_Catchment.ModelAParAID;
				((IDataParameter)command.Parameters["@ModelALocalNo"]).Value = mymsm_Catchment.ModelALocalNo;
				((IDataParameter)command.Parameters["@ModelAConcTime"]).Value = mymsm_Catchment.ModelAConcTime;
				((IDataParameter)command.Parameters["@ModelARFactor"]).Value = mymsm_Catchment.ModelARFactor;
				((IDataParameter)command.Parameters["@ModelAILoss"]).Value = mymsm_Catchment.ModelAILoss;
				((IDataParameter)command.Parameters["@ModelACoeffNo"]).Value = mymsm_Catchment.ModelACoeffNo;
				((IDataParameter)command.Parameters["@ModelATACoeff"]).Value = mymsm_Catchment.ModelATACoeff;
				((IDataParameter)command.Parameters["@ModelATACurveID"]).Value = mymsm_Catchment.ModelATACurveID;
				((IDataParameter)command.Parameters["@ModelBParBID"]).Value = mymsm_Catchment.ModelBParBID;
				((IDataParameter)command.Parameters["@ModelBLocalNo"]).Value = mymsm_Catchment.ModelBLocalNo;
				((IDataParameter)command.Parameters["@ModelBLength"]).Value = mymsm_Catchment.ModelBLength;
				((IDataParameter)command.Parameters["@ModelBSlope"]).Value = mymsm_Catchment.ModelBSlope;
				((IDataParameter)command.Parameters["@ModelBAISteep"]).Value = mymsm_Catchment.ModelBAISteep;
				((IDataParameter)command.Parameters["@ModelBAIFlat"]).Value = mymsm_Catchment.ModelBAIFlat;
				((IDataParameter)command.Parameters["@ModelBAPSmall"]).Value = mymsm_Catchment.ModelBAPSmall;
				((IDataParameter)command.Parameters["@ModelBAPMedium"]).Value = mymsm_Catchment.ModelBAPMedium;
				((IDataParameter)command.Parameters["@ModelBAPLarge"]).Value = mymsm_Catchment.ModelBAPLarge;
				((IDataParameter)command.Parameters["@ModelBMISteep"]).Value = mymsm_Catchment.ModelBMISteep;
				((IDataParameter)command.Parameters["@ModelBMIFlat"]).Value = mymsm_Catchment.ModelBMIFlat;
				((IDataParameter)command.Parameters["@ModelBMPSmall"]).Value = mymsm_Catchment.ModelBMPSmall;
				((IDataParameter)command.Parameters["@ModelBMPMedium"]).Value = mymsm_Catchment.ModelBMPMedium;
				((IDataParameter)command.Parameters["@ModelBMPLarge"]).Value = mymsm_Catchment.ModelBMPLarge;
				((IDataParameter)command.Parameters["@ModelCLength"]).Value = mymsm_Catchment.ModelCLength;
				((IDataParameter)command.Parameters["@ModelCSlope"]).Value = mymsm_Catchment.ModelCSlope;
				((IDataParameter)command.Parameters["@ModelC1EffectiveArea"]).Value =
					mymsm_Catchment.ModelC1EffectiveArea;
				((IDataParameter)command.Parameters["@ModelC1ParCID"]).Value = mymsm_Catchment.ModelC1ParCID;
				((IDataParameter)command.Parameters["@ModelC1LocalNo"]).Value = mymsm_Catchment.ModelC1LocalNo;
				((IDataParameter)command.Parameters["@ModelC1TimeConst"]).Value = mymsm_Catchment.ModelC1TimeConst;
				((IDataParameter)command.Parameters["@ModelC1LagTime"]).Value = mymsm_Catchment.ModelC1LagTime;
				((IDataParameter)command.Parameters["@ModelC1RedFactor"]).Value = mymsm_Catchment.ModelC1RedFactor;
				((IDataParameter)command.Parameters["@ModelC1ILoss"]).Value = mymsm_Catchment.ModelC1ILoss;
				((IDataParameter)command.Parameters["@ModelC2ImperviousArea"]).Value =
					mymsm_Catchment.ModelC2ImperviousArea;
				((IDataParameter)command.Parameters["@ModelC2ParCID"]).Value = mymsm_Catchment.ModelC2ParCID;
				((IDataParameter)command.Parameters["@ModelC2LocalNo"]).Value = mymsm_Catchment.ModelC2LocalNo;
				((IDataParameter)command.Parameters["@ModelC2TimeConst"]).Value = mymsm_Catchment.ModelC2TimeConst;
				((IDataParameter)command.Parameters["@ModelC2LagTime"]).Value = mymsm_Catchment.ModelC2LagTime;
				((IDataParameter)command.Parameters["@ModelC2RedFactor"]).Value = mymsm_Catchment.ModelC2RedFactor;
				((IDataParameter)command.Parameters["@ModelC2ILoss"]).Value = mymsm_Catchment.ModelC2ILoss;
				((IDataParameter)command.Parameters["@ModelUHMAreaFactor"]).Value = mymsm_Catchment.ModelUHMAreaFactor;
				((IDataParameter)command.Parameters["@ModelUHMMethodNo"]).Value = mymsm_Catchment.ModelUHMMethodNo;
				((IDataParameter)command.Parameters["@ModelUHMCp"]).Value = mymsm_Catchment.ModelUHMCp;
				((IDataParameter)command.Parameters["@ModelUHMSuhSlope"]).Value = mymsm_Catchment.ModelUHMSuhSlope;
				((IDataParameter)command.Parameters["@ModelUHMLossModelNo"]).Value = mymsm_Catchment.ModelUHMLossModelNo;
				((IDataParameter)command.Parameters["@ModelUHMInitLoss"]).Value = mymsm_Catchment.ModelUHMInitLoss;
				((IDataParameter)command.Parameters["@ModelUHMConstLoss"]).Value = mymsm_Catchment.ModelUHMConstLoss;
				((IDataParameter)command.Parameters["@ModelUHMRunoffCoeff"]).Value = mymsm_Catchment.ModelUHMRunoffCoeff;
				((IDataParameter)command.Parameters["@ModelUHMCurveNum"]).Value = mymsm_Catchment.ModelUHMCurveNum;
				((IDataParameter)command.Parameters["@ModelUHMAMC"]).Value = mymsm_Catchment.ModelUHMAMC;
				((IDataParameter)command.Parameters["@ModelUHMInitAbstractDepth"]).Value =
					mymsm_Catchment.ModelUHMInitAbstractDepth;
				((IDataParameter)command.Parameters["@ModelUHMLagTimeMethodNo"]).Value =
					mymsm_Catchment.ModelUHMLagTimeMethodNo;
				((IDataParameter)command.Parameters["@ModelUHMLagTime"]).Value = mymsm_Catchment.ModelUHMLagTime;
				((IDataParameter)command.Parameters["@ModelUHMHydraulicLength"]).Value =
					mymsm_Catchment.ModelUHMHydraulicLength;
				((IDataParameter)command.Parameters["@ModelUHMLagCurveNum"]).Value = mymsm_Catchment.ModelUHMLagCurveNum;
				((IDataParameter)command.Parameters["@ModelUHMSlope"]).Value = mymsm_Catchment.ModelUHMSlope;
				((IDataParameter)command.Parameters["@ModelUHMSuhCt"]).Value = mymsm_Catchment.ModelUHMSuhCt;
				((IDataParameter)command.Parameters["@ModelUHMSuhL"]).Value = mymsm_Catchment.ModelUHMSuhL;
				((IDataParameter)command.Parameters["@ModelUHMSuhLc"]).Value = mymsm_Catchment.ModelUHMSuhLc;
				((IDataParameter)command.Parameters["@ModelUHMStreamSlope"]).Value = mymsm_Catchment.ModelUHMStreamSlope;
				((IDataParameter)command.Parameters["@ModelUHMBasFactor"]).Value = mymsm_Catchment.ModelUHMBasFactor;
				((IDataParameter)command.Parameters["@Description"]).Value = mymsm_Catchment.Description;
				((IDataParameter)command.Parameters["@DataSource"]).Value = mymsm_Catchment.DataSource;
				((IDataParameter)command.Parameters["@AssetName"]).Value = mymsm_Catchment.AssetName;
				((IDataParameter)command.Parameters["@Element_S"]).Value = mymsm_Catchment.Element_S;
				((IDataParameter)command.Parameters["@NetTypeNo"]).Value = mymsm_Catchment.NetTypeNo;
				((IDataParameter)command.Parameters["@wkb"]).Value = mymsm_Catchment.GeometryWKB;
				// The command is executed but kept, so it keeps its parameters for the next row's
				// rebinding.
				command.ExecuteNonQuery();
			}
			else
			{
				// No row is written here. The "Active" column for this MUID in the row's own
				// alternative is set to 1 instead.
				SetValueOfAlternative("msm_Catchment", mymsm_Catchment.MUID, "Active", 1, mymsm_Catchment.AltID, null);
			}

			// Both branches report true, so a failed statement surfaces only as an exception
			// thrown from ExecuteNonQuery.
			return true;
		}

		/// <summary>
		/// Prepares an unexecuted INSERT for one catchment connection, with active fixed to 1 in
		/// SQL. Its parameters get names only, and Insert(msm_CatchCon) fills their values by those
		/// names before each execution.
		/// </summary>
		public IDbCommand CreateCommand(msm_CatchCon mymsm_CatchCon)
		{
			var command = DbConnection.CreateCommand();

			// Placeholder {0} becomes the WKB-to-geometry function, {1} the SRID and {2} the
			// geometry column name. With a function F and SRID 4326, the last value reads F(@wkb,
			// 4326).
			command.CommandText = String.Format(
				"INSERT INTO msm_CatchCon (muid,altid,active,catchid,nodeid,linkid,rrfraction,pefraction,startchainage,endchainage,typeno,nettypeno,{2}) VALUES (@MUID,@AltID,1,@CatchID,@NodeID,@LinkID,@RRFraction,@PEFraction,@StartChainage,@EndChainage,@TypeNo,@NetTypeNo, {0}(@wkb, {1}));",
				GetGeomFromWKBFunction(), SRID, "geometry");

			// Each parameter name must match its placeholder in CommandText and the name Insert
			// later indexes by. A misspelt name leaves a placeholder unbound or breaks the lookup
			// in Insert.
			IDbDataParameter para = command.CreateParameter();
			para.ParameterName = "@MUID";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@AltID";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@CatchID";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@NodeID";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@LinkID";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@RRFraction";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@PEFraction";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@StartChainage";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@EndChainage";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@TypeNo";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@NetTypeNo";
			command.Parameters.Add(para);

			// @wkb carries raw WKB bytes. The conversion to a geometry value happens inside the
			// SQL function call, not in C#.
			para = command.CreateParameter();
			para.ParameterName = "@wkb";
			command.Parameters.Add(para);

			// Returned unexecuted, so the caller decides when to bind values and run it.
			return command;
		}

		/// <summary>
		/// Writes all given connections in one INSERT with a VALUES tuple per item and returns the
		/// already executed command, or null for an empty input. Every item must be an
		/// msm_CatchCon, because of the cast in the loop.
		/// </summary>
		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_CatchCon, msm_CatchCon first)
		{
			// An empty input touches no database state and yields null, so callers must handle a
			// null command. Any() and the later foreach enumerate the sequence separately, so a
			// lazily computed sequence is evaluated twice.
			if (mymsm_CatchCon.Any() == false)
			{
				return null;
			}

			var command = DbConnection.CreateCommand();
			var geometryColumn = "geometry";
			var sb = new System.Text.StringBuilder();
			// The -1 start value is overwritten right away. An item keeps its own AltID only if
			// the current alternative itself reports AltID -1.
			var currAlternativeID = -1;
			currAlternativeID = _scenarioManager.GetCurrentAlternative("msm_CatchCon").AltID;

			// The column list is left open so that the geometry column name can be appended before
			// the VALUES keyword.
			var commandText =
				"INSERT INTO msm_CatchCon (muid,altid,active,catchid,nodeid,linkid,rrfraction,pefraction,startchainage,endchainage,typeno,nettypeno";

			sb.Append(commandText);
			sb.Append("," + geometryColumn + ") VALUES ");

			var counter = 0;

			// Each iteration appends one tuple to the SQL and adds 12 parameters, in the same
			// order as the column list.
			foreach (var csc in mymsm_CatchCon)
			{
				// Items are cast with "as", so an item of another type becomes null, and the first
				// member access on it throws.
				var c = csc as msm_CatchCon;

				// This rewrites the caller's objects in place. With current AltID 2, every item's
				// AltID becomes 2 before it is bound, whatever it held before.
				if (currAlternativeID != -1)
					c.AltID = currAlternativeID;

				// The invariant culture keeps the suffix as plain digits under any locale. Rows 0,
				// 1 and 2 get @MUID0, @MUID1 and @MUID2, so names never repeat within one command.
				var ctCounter = counter.ToString(CultureInfo.InvariantCulture);

				// Opens this row's tuple. The third value, active, is the literal 1 rather than a
				// parameter.
				sb.Append("(@MUID" + ctCounter + ",@AltID" + ctCounter + ",1");

				var para = command.CreateParameter();
				para.ParameterName = "@MUID" + ctCounter;
				para.Value = c.MUID;
				command.Parameters.Add(para);

				para = command.CreateParameter();
				para.ParameterName = "@AltID" + ctCounter;
				para.Value = c.AltID;
				command.Parameters.Add(para);

				sb.Append(",@CatchID" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@CatchID" + ctCounter;
				para.Value = c.CatchID;
				command.Parameters.Add(para);

				sb.Append(",@NodeID" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@NodeID" + ctCounter;
				para.Value = c.NodeID;
				command.Parameters.Add(para);

				sb.Append(",@LinkID" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@LinkID" + ctCounter;
				para.Value = c.LinkID;
				command.Parameters.Add(para);

				sb.Append(",@RRFraction" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@RRFraction" + ctCounter;
				para.Value = c.RRFraction;
				command.Parameters.Add(para);

				sb.Append(",@PEFraction" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@PEFraction" + ctCounter;
				para.Value = c.PEFraction;
				command.Parameters.Add(para);

				sb.Append(",@StartChainage" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@StartChainage" + ctCounter;
				para.Value = c.StartChainage;
				command.Parameters.Add(para);

				sb.Append(",@EndChainage" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@EndChainage" + ctCounter;
				para.Value = c.EndChainage;
				command.Parameters.Add(para);

				sb.Append(",@TypeNo" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@TypeNo" + ctCounter;
				para.Value = c.TypeNo;
				command.Parameters.Add(para);

				sb.Append(",@NetTypeNo" + ctCounter);
				para = command.CreateParameter();
				para.ParameterName = "@NetTypeNo" + ctCounter;
				para.Value = c.NetTypeNo;
				command.Parameters.Add(para);

				para = command.CreateParameter();
				para.ParameterName = "@wkb" + ctCounter;
				para.Value = c.GeometryWKB;
				command.Parameters.Add(para);
				// Closes the geometry call and the tuple, and leaves a trailing comma. Row 0 with
				// function F and SRID 4326 appends ", F(@wkb0, 4326)),".
				sb.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), ctCounter, SRID));
				++counter;
			}

			// Drops the comma left after the last tuple: "VALUES (...),(...)," ends as "VALUES
			// (...),(...)". The empty-input return above guarantees there is a comma to remove.
			sb.Remove(sb.Length - 1, 1);
			command.CommandText = sb.ToString();
			// All rows go in one statement, so the bound parameter count grows with the input: 100
			// connections bind 1200 parameters.
			command.ExecuteNonQuery();

			return command;
		}

		/// <summary>
		/// Same flow as the catchment Insert: inserts when in copy mode or when the row's AltID is
		/// the current alternative for msm_CatchCon, otherwise only activates the MUID in its
		/// alternative. Always returns true.
		/// </summary>
		public bool Insert(msm_CatchCon mymsm_CatchCon, ref IDbCommand command)
		{
			var scenario = _scenarioManager.GetCurrentAlternative("msm_CatchCon");

			if (_dbCopyMode ||
			    scenario.AltID == mymsm_CatchCon.AltID)
			{
				// The command must come from CreateCommand(msm_CatchCon), because the twelve names
				// bound below are exactly the ones that overload creates.
				if (command == null)
				{
					command = CreateCommand(mymsm_CatchCon);
				}

				((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_CatchCon.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_CatchCon.AltID;
				((IDataParameter)command.Parameters["@CatchID"]).Value = mymsm_CatchCon.CatchID;
				((IDataParameter)command.Parameters["@NodeID"]).Value = mymsm_CatchCon.NodeID;
				((IDataParameter)command.Parameters["@LinkID"]).Value = mymsm_CatchCon.LinkID;
				((IDataParameter)command.Parameters["@RRFraction"]).Value = mymsm_CatchCon.RRFraction;
				((IDataParameter)command.Parameters["@PEFraction"]).Value = mymsm_CatchCon.PEFraction;
				((IDataParameter)command.Parameters["@StartChainage"]).Value = mymsm_CatchCon.StartChainage;
				((IDataParameter)command.Parameters["@EndChainage"]).Value = mymsm_CatchCon.EndChainage;
				((IDataParameter)command.Parameters["@TypeNo"]).Value = mymsm_CatchCon.TypeNo;
				((IDataParameter)command.Parameters["@NetTypeNo"]).Value = mymsm_CatchCon.NetTypeNo;
				((IDataParameter)command.Parameters["@wkb"]).Value = mymsm_CatchCon.GeometryWKB;
				// The command is executed and kept for the next connection, so only values change
				// between calls.
				command.ExecuteNonQuery();
			}
			else
			{
				// A connection from another alternative is not inserted. Its "Active" column is
				// set to 1 for its MUID in its own AltID.
				SetValueOfAlternative("msm_CatchCon", mymsm_CatchCon.MUID, "Active", 1, mymsm_CatchCon.AltID, null);
			}

			return true;
		}

		/// <summary>
		/// Prepares an unexecuted INSERT for one RDII parameter row with 24 columns: muid, altid,
		/// active fixed to 1, and 21 value columns. It has no geometry column, so only the 23 named
		/// parameters are created. Their values must be set by name before execution.
		/// </summary>
		public IDbCommand CreateCommand(msm_HParRDII mymsm_HParRDII)
		{
			var command = DbConnection.CreateCommand();

			command.CommandText = String.Format(
				"INSERT INTO msm_HParRDII (muid,altid,active,umax,lmax,cqof,gwcarea,ck,ckif,ckbf,snowmeltno,snowmeltc,tof,tif,tg,initu,initl,initgwl,initof,initif,gwsy,gwlmin,gwlbf0,gwlfl1) VALUES (@MUID,@AltID,1,@Umax,@Lmax,@Cqof,@GwCarea,@Ck,@Ckif,@Ckbf,@SnowmeltNo,@SnowmeltC,@Tof,@Tif,@Tg,@InitU,@InitL,@InitGwl,@InitOf,@InitIf,@GwSy,@GwLmin,@GWLbf0,@GWLfl1);",
				GetGeomFromWKBFunction(), SRID, "geometry");

			// Parameter names must match the @-names in the VALUES list character for character,
			// including mixed case such as @GWLbf0 and @GwLmin.
			IDbDataParameter para = command.CreateParameter();
			para.ParameterName = "@MUID";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@AltID";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Umax";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Lmax";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Cqof";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@GwCarea";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Ck";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Ckif";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Ckbf";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@SnowmeltNo";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@SnowmeltC";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Tof";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Tif";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@Tg";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@InitU";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@InitL";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@InitGwl";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@InitOf";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@InitIf";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@GwSy";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@GwLmin";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@GWLbf0";
			command.Parameters.Add(para);

			para = command.CreateParameter();
			para.ParameterName = "@GWLfl1";
			command.Parameters.Add(para);

			// Returned unexecuted, with every parameter still lacking a value.
			return command;
		}

        /// <summary>
        /// Writes all given RDII parameter rows in one INSERT and returns the executed command, or
        /// null for an empty input. Items must be msm_HParRDII and have their AltID overwritten
        /// with the current alternative, as in the connection version, but no geometry is written.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_HParRDII, msm_HParRDII first)
        {
            // With no rows, the method returns null before any command is created.
            if (mymsm_HParRDII.Any() == false)
            {
                return null;
            }

            var command = DbConnection.CreateCommand();
            var sb = new System.Text.StringBuilder();
            var currAlternativeID = -1;
            // The alternative is looked up under "msm_HParRDII", so this table's current
            // alternative applies, not that of the catchment tables.
            currAlternativeID = _scenarioManager.GetCurrentAlternative("msm_HParRDII").AltID;

            var commandText = "INSERT INTO msm_HParRDII (muid,altid,active,umax,lmax,cqof,gwcarea,ck,ckif,ckbf,snowmeltno,snowmeltc,tof,tif,tg,initu,initl,initgwl,initof,initif,gwsy,gwlmin,gwlbf0,gwlfl1";
            
            sb.Append(commandText);
            // Unlike the connection version, no geometry column is appended, so the column list
            // closes directly before VALUES.
            sb.Append(") VALUES ");

            var counter = 0;

            // Each item adds 23 parameters, MUID, AltID and 21 values, so 50 rows bind 1150
            // parameters in a single statement.
            foreach (var csc in mymsm_HParRDII)
            {
                // A null from this cast makes the AltID assignment or the first property read
                // throw.
                var c = csc as msm_HParRDII;

                // The current alternative's AltID replaces the item's own, unless that alternative
                // reports -1.
                if (currAlternativeID != -1)
                    c.AltID = currAlternativeID;

                // The numeric suffix keeps names unique per row: row 4 binds @Umax4, @Lmax4 and so
                // on.
                var ctCounter = counter.ToString(CultureInfo.InvariantCulture);

                // Opens the tuple with the MUID and AltID placeholders and the literal active
                // value 1.
                sb.Append("(@MUID" + ctCounter + ",@AltID" + ctCounter + ",1");

                var para = command.CreateParameter();
                para.ParameterName = "@MUID" + ctCounter;
                para.Value = c.MUID;
                command.Parameters.Add(para);

                para = command.CreateParameter();
                para.ParameterName = "@AltID" + ctCounter;
                para.Value = c.AltID;
                command.Parameters.Add(para);

                sb.Append(",@Umax" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Umax" + ctCounter;
                para.Value = c.Umax;
                command.Parameters.Add(para);

                sb.Append(",@Lmax" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Lmax" + ctCounter;
                para.Value = c.Lmax;
                command.Parameters.Add(para);

                sb.Append(",@Cqof" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Cqof" + ctCounter;
                para.Value = c.Cqof;
                command.Parameters.Add(para);

                sb.Append(",@GwCarea" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@GwCarea" + ctCounter;
                para.Value = c.GwCarea;
                command.Parameters.Add(para);

                sb.Append(",@Ck" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Ck" + ctCounter;
                para.Value = c.Ck;
                command.Parameters.Add(para);

                sb.Append(",@Ckif" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Ckif" + ctCounter;
                para.Value = c.Ckif;
                command.Parameters.Add(para);

                sb.Append(",@Ckbf" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Ckbf" + ctCounter;
                para.Value = c.Ckbf;
                command.Parameters.Add(para);

                sb.Append(",@SnowmeltNo" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@SnowmeltNo" + ctCounter;
                para.Value = c.SnowmeltNo;
                command.Parameters.Add(para);

                sb.Append(",@SnowmeltC" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@SnowmeltC" + ctCounter;
                para.Value = c.SnowmeltC;
                command.Parameters.Add(para);

                sb.Append(",@Tof" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Tof" + ctCounter;
                para.Value = c.Tof;
                command.Parameters.Add(para);

                sb.Append(",@Tif" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Tif" + ctCounter;
                para.Value = c.Tif;
                command.Parameters.Add(para);

                sb.Append(",@Tg" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@Tg" + ctCounter;
                para.Value = c.Tg;
                command.Parameters.Add(para);

                sb.Append(",@InitU" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@InitU" + ctCounter;
                para.Value = c.InitU;
                command.Parameters.Add(para);

                sb.Append(",@InitL" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@InitL" + ctCounter;
                para.Value = c.InitL;
                command.Parameters.Add(para);

                sb.Append(",@InitGwl" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@InitGwl" + ctCounter;
                para.Value = c.InitGwl;
                command.Parameters.Add(para);

                sb.Append(",@InitOf" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@InitOf" + ctCounter;
                para.Value = c.InitOf;
                command.Parameters.Add(para);

                sb.Append(",@InitIf" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@InitIf" + ctCounter;
                para.Value = c.InitIf;
                command.Parameters.Add(para);

                sb.Append(",@GwSy" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@GwSy" + ctCounter;
                para.Value = c.GwSy;
                command.Parameters.Add(para);

                sb.Append(",@GwLmin" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@GwLmin" + ctCounter;
                para.Value = c.GwLmin;
                command.Parameters.Add(para);

                sb.Append(",@GWLbf0" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@GWLbf0" + ctCounter;
                para.Value = c.GWLbf0;
                command.Parameters.Add(para);

                sb.Append(",@GWLfl1" + ctCounter);
                para = command.CreateParameter();
                para.ParameterName = "@GWLfl1" + ctCounter;
                para.Value = c.GWLfl1;
                command.Parameters.Add(para);

                // Closes the tuple and appends a trailing comma, which is removed after the loop.
                sb.Append("),");
                ++counter;
            }

            // Removes the trailing comma after the final tuple. The empty check guarantees at
            // least one tuple, and so a comma, exists.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // All rows are inserted by this single execution, and the returned command still holds
            // every row's parameters.
            command.ExecuteNonQuery();

            return command;
        }

		#endregion
    }
}
