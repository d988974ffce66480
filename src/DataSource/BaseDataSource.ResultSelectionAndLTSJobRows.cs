/*
 * Writes rows of result-selection and LTS job tables (msm_ResultSelectionQuantity, msm_RS,
 * msm_LTSJobStart, msm_LTSJobStop, msm_LTSRunS, msm_LTSRunM) through the shared DbConnection, with
 * the active column set to the literal 1 in every INSERT built here. For each table, a
 * CreateCommand overload builds a single-row INSERT whose named parameters have no values yet. The
 * matching Insert fills those parameters from one item and executes the command. It creates the
 * command on first use through its ref argument, so the caller can pass it back for later rows.
 * Insert writes only when copy mode is on or the item's AltID equals the scenario manager's
 * current alternative for that table; otherwise it asks SetValueOfAlternative to set Active to 1
 * for the item's MUID in the item's alternative. MultiInsert overloads build one multi-row INSERT
 * with index-suffixed parameters for a whole sequence, overwrite each item's AltID with the
 * current alternative, and execute it once.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using System.Collections;
#endregion
#region PreliminaryProcessing
#region Functions
#endregion
#endregion
#region Main
public abstract partial class BaseDataSource : IDataSource {
#region Attributes
#endregion
#region Properties
#endregion
#region Constructor
#endregion
#region Inherited Methods
#endregion
#region Methods
#region Insert functions

	/// <summary>
	/// Writes one msm_ResultSelectionQuantity row, or marks it active in its own alternative when
	/// it belongs to another one. The command is passed by ref: the first call creates it and later
	/// calls reuse it, changing only parameter values. The five names looked up below must
	/// therefore exist in the command built by the matching CreateCommand overload, or the lookup
	/// fails.
	/// </summary>
	public bool Insert(msm_ResultSelectionQuantity mymsm_ResultSelectionQuantity, ref IDbCommand command) {
		// The current alternative is read on every call. A change of alternative between calls is
		// therefore picked up even while the same command object is reused.
		int resultSelectionQuantityAltID = _scenarioManager.GetCurrentAlternative("msm_ResultSelectionQuantity").AltID;

		// Copy mode skips the alternative check, so each row is written with its own AltID.
		// Example: current alternative 3 and item AltID 3 leads to the INSERT; item AltID 5 with
		// copy mode off goes to the else branch instead.
		if (_dbCopyMode || resultSelectionQuantityAltID == mymsm_ResultSelectionQuantity.AltID) {
			if (command == null)
				command = CreateCommand(mymsm_ResultSelectionQuantity);

			((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_ResultSelectionQuantity.MUID;
			((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_ResultSelectionQuantity.AltID;
			((IDataParameter)command.Parameters["@ResultSelectionID"]).Value = mymsm_ResultSelectionQuantity.ResultSelectionID;
			((IDataParameter)command.Parameters["@QuantityID"]).Value = mymsm_ResultSelectionQuantity.QuantityID;
			((IDataParameter)command.Parameters["@FeatureTypeNo"]).Value = mymsm_ResultSelectionQuantity.FeatureTypeNo;

			// Each call executes once; nothing is gathered, so N items mean N executions of the
			// same command object with new values.
			command.ExecuteNonQuery();
		} else {
			// No row is inserted on this path. The table name, the item's MUID, the column name
			// Active, the value 1 and the item's AltID are handed to SetValueOfAlternative.
			SetValueOfAlternative("msm_ResultSelectionQuantity", mymsm_ResultSelectionQuantity.MUID, "Active", 1, mymsm_ResultSelectionQuantity.AltID);
		}
		// The result is the same on both paths, so a caller cannot use it to tell an insert from
		// an activation.
		return true;
	}
	
	/// <summary>
	/// Builds an unexecuted INSERT for msm_RS with eleven named parameters whose values are left
	/// unset. Insert(msm_RS) assigns them by name before each execution.
	/// </summary>
	public IDbCommand CreateCommand(msm_RS mymsm_RS) {
		var command = DbConnection.CreateCommand();		

		// Active is the literal 1, so it has no parameter. The twelve columns must stay in the
		// same order as the literal plus the eleven placeholders in VALUES.
		command.CommandText = String.Format("INSERT INTO msm_RS (muid,altid,active,selectionid,applyno,applyquantityno,simperiodno,begintime,endtime,savehr,savemin,savesec) VALUES (@MUID,@AltID,1,@SelectionID,@ApplyNo,@ApplyQuantityNo,@SimPeriodNo,@BeginTime,@EndTime,@SaveHr,@SaveMin,@SaveSec);", GetGeomFromWKBFunction(), SRID, "geometry");
		// Each parameter comes from the command itself, so it has the provider's own parameter
		// type. Its name must match a placeholder in CommandText exactly, including the @ prefix.
		IDbDataParameter parameter = command.CreateParameter();
		parameter.ParameterName = "@MUID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@AltID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@SelectionID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@ApplyNo";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@ApplyQuantityNo";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@SimPeriodNo";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@BeginTime";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@EndTime";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@SaveHr";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@SaveMin";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@SaveSec";
		command.Parameters.Add(parameter);
		// Returned without being executed. The caller holds it and reuses it for every later row.
		return command;
	}
	
	/// <summary>
	/// Inserts a whole sequence of msm_RS items with one statement and returns the executed
	/// command, or null when the sequence is empty. Every item must be an msm_RS, because the
	/// as-cast below gives null for any other IMUData and the first field access would then throw.
	/// </summary>
	public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_RS, msm_RS first) {
		// The sequence is enumerated here and again in the loop, so a lazily generated sequence
		// runs twice. This guard also ensures that the final character removal always hits a
		// comma.
		if (!mymsm_RS.Any())
			return null; // no RS

		var command = DbConnection.CreateCommand();		
		StringBuilder stringBuilder = new StringBuilder();

		int newAlternativeId = -1;
		// Each item's AltID below is replaced by this value unless it is -1. A result of -1
		// therefore leaves every item's AltID as it came in.
		newAlternativeId = _scenarioManager.GetCurrentAlternative("msm_RS").AltID;
		var commandString =
			"INSERT INTO msm_RS (muid,altid,active,selectionid,applyno,applyquantityno,simperiodno,begintime,endtime,savehr,savemin,savesec";
		// The header has no closing parenthesis yet; it is appended separately before VALUES.
		stringBuilder.Append(commandString);

		stringBuilder.Append(") VALUES ");

		// The index gives each row its own parameter names: row 0 uses @MUID0, row 1 uses @MUID1,
		// and so on.
		int index = 0;


		foreach (var myMsmRS in mymsm_RS) {
			var iterator = myMsmRS as msm_RS;
			if (newAlternativeId != -1) {
				// This changes the caller's objects, so after the call each item's AltID equals
				// the alternative it was written under.
				iterator.AltID = newAlternativeId;
			}
			// InvariantCulture keeps the numeric suffix independent of the thread's culture. The
			// names in the SQL text and in the parameter list are built from the same string, so
			// they match.
			string indexString = index.ToString(CultureInfo.InvariantCulture);
			// Opens the row tuple. The 1 after the AltID placeholder is the active value, in the
			// position the header gives that column.
			stringBuilder.Append("(@MUID" + indexString + ",@AltID" + indexString + ",1");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID" + indexString;
			parameter.Value = iterator.MUID;
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID" + indexString;
			parameter.Value = iterator.AltID;
			command.Parameters.Add(parameter);

			// Each placeholder is appended to the SQL in the same step as its parameter is added,
			// which keeps text and parameter list in step. Adding a column means adding it here
			// and in the header string.
			stringBuilder.Append(",@SelectionID" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@SelectionID" + indexString;
			parameter.Value = iterator.SelectionID;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@ApplyNo" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ApplyNo" + indexString;
			parameter.Value = iterator.ApplyNo;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@ApplyQuantityNo" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ApplyQuantityNo" + indexString;
			parameter.Value = iterator.ApplyQuantityNo;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@SimPeriodNo" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@SimPeriodNo" + indexString;
			parameter.Value = iterator.SimPeriodNo;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@BeginTime" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@BeginTime" + indexString;
			parameter.Value = iterator.BeginTime;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@EndTime" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@EndTime" + indexString;
			parameter.Value = iterator.EndTime;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@SaveHr" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@SaveHr" + indexString;
			parameter.Value = iterator.SaveHr;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@SaveMin" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@SaveMin" + indexString;
			parameter.Value = iterator.SaveMin;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@SaveSec" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@SaveSec" + indexString;
			parameter.Value = iterator.SaveSec;
			command.Parameters.Add(parameter);
			// Every tuple ends with a comma so the next one can follow. With two items, the text
			// ends in (...,@SaveSec0),(...,@SaveSec1), before the last comma is removed below.
			stringBuilder.Append("),");

			index++;
		}

		// The guard at the top ensures at least one tuple exists, so the character removed here is
		// that trailing comma rather than the space after VALUES.
		stringBuilder.Remove(stringBuilder.Length - 1, 1); //Use -1 as last char is ","
		command.CommandText = stringBuilder.ToString();
		// The statement carries eleven parameters per row; for example, 100 items send 1100
		// parameters in a single execution.
		command.ExecuteNonQuery();
		// The returned command has already been executed; running it again would insert the same
		// rows a second time.
		return command;
	}
	
	/// <summary>
	/// Same flow as the msm_ResultSelectionQuantity overload. With copy mode on or a matching
	/// AltID, it fills the eleven parameters of the command from CreateCommand(msm_RS) and executes
	/// it. Otherwise it sets Active for the record in the item's alternative.
	/// </summary>
	public bool Insert(msm_RS mymsm_RS, ref IDbCommand command) {
		int rSAltID = _scenarioManager.GetCurrentAlternative("msm_RS").AltID;

		// Unlike MultiInsert, this path never rewrites the item's AltID. An item from another
		// alternative is not inserted unless copy mode is on.
		if (_dbCopyMode || rSAltID == mymsm_RS.AltID) {
			if (command == null)
				command = CreateCommand(mymsm_RS);

			((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_RS.MUID;
			((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_RS.AltID;
			((IDataParameter)command.Parameters["@SelectionID"]).Value = mymsm_RS.SelectionID;
			((IDataParameter)command.Parameters["@ApplyNo"]).Value = mymsm_RS.ApplyNo;
			((IDataParameter)command.Parameters["@ApplyQuantityNo"]).Value = mymsm_RS.ApplyQuantityNo;
			((IDataParameter)command.Parameters["@SimPeriodNo"]).Value = mymsm_RS.SimPeriodNo;
			((IDataParameter)command.Parameters["@BeginTime"]).Value = mymsm_RS.BeginTime;
			((IDataParameter)command.Parameters["@EndTime"]).Value = mymsm_RS.EndTime;
			((IDataParameter)command.Parameters["@SaveHr"]).Value = mymsm_RS.SaveHr;
			((IDataParameter)command.Parameters["@SaveMin"]).Value = mymsm_RS.SaveMin;
			((IDataParameter)command.Parameters["@SaveSec"]).Value = mymsm_RS.SaveSec;

			// The command keeps these values after execution, so the next call must overwrite
			// every parameter; all eleven are assigned above on each call.
			command.ExecuteNonQuery();
		} else {
			SetValueOfAlternative("msm_RS", mymsm_RS.MUID, "Active", 1, mymsm_RS.AltID);
		}
		return true;
	}
	
	/// <summary>
	/// Seven parameters. conditionno, locationno, locationid, startvalue and starttime follow the
	/// active literal in the same order as their placeholders.
	/// </summary>
	public IDbCommand CreateCommand(msm_LTSJobStart mymsm_LTSJobStart) {
		var command = DbConnection.CreateCommand();		

		command.CommandText = String.Format("INSERT INTO msm_LTSJobStart (muid,altid,active,conditionno,locationno,locationid,startvalue,starttime) VALUES (@MUID,@AltID,1,@ConditionNo,@LocationNo,@LocationID,@StartValue,@StartTime);", GetGeomFromWKBFunction(), SRID, "geometry");
		IDbDataParameter parameter = command.CreateParameter();
		parameter.ParameterName = "@MUID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@AltID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@ConditionNo";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@LocationNo";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@LocationID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@StartValue";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@StartTime";
		command.Parameters.Add(parameter);
		return command;
	}
	
	/// <summary>
	/// Built the same way as the msm_RS MultiInsert, with seven parameters per row. Two items
	/// produce tuples suffixed 0 and 1 and fourteen parameters in total.
	/// </summary>
	public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LTSJobStart, msm_LTSJobStart first) {
		if (!mymsm_LTSJobStart.Any())
			return null;

		var command = DbConnection.CreateCommand();		
		StringBuilder stringBuilder = new StringBuilder();

		int newAlternativeId = -1;
		// Read once per call, so every item in this batch gets the same AltID.
		newAlternativeId = _scenarioManager.GetCurrentAlternative("msm_LTSJobStart").AltID;
		var commandString =
			"INSERT INTO msm_LTSJobStart (muid,altid,active,conditionno,locationno,locationid,startvalue,starttime";
		stringBuilder.Append(commandString);

		stringBuilder.Append(") VALUES ");

		int index = 0;


		foreach (var myMsmLTSJobStart in mymsm_LTSJobStart) {
			// A non-msm_LTSJobStart item becomes null here and fails at the AltID or MUID access
			// below.
			var iterator = myMsmLTSJobStart as msm_LTSJobStart;
			if (newAlternativeId != -1) {
				iterator.AltID = newAlternativeId;
			}
			string indexString = index.ToString(CultureInfo.InvariantCulture);
			// Row tuple order is MUID, AltID, literal active, then the five start fields, matching
			// the header columns.
			stringBuilder.Append("(@MUID" + indexString + ",@AltID" + indexString + ",1");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID" + indexString;
			parameter.Value = iterator.MUID;
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID" + indexString;
			parameter.Value = iterator.AltID;
			command.Parameters.Add(parameter);

			stringBuilder.Append(",@ConditionNo" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ConditionNo" + indexString;
			parameter.Value = iterator.ConditionNo;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@LocationNo" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@LocationNo" + indexString;
			parameter.Value = iterator.LocationNo;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@LocationID" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@LocationID" + indexString;
			parameter.Value = iterator.LocationID;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@StartValue" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StartValue" + indexString;
			parameter.Value = iterator.StartValue;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@StartTime" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StartTime" + indexString;
			parameter.Value = iterator.StartTime;
			command.Parameters.Add(parameter);
			// The trailing comma after the last tuple is removed once the loop ends.
			stringBuilder.Append("),");

			index++;
		}

		stringBuilder.Remove(stringBuilder.Length - 1, 1); //Use -1 as last char is ","
		command.CommandText = stringBuilder.ToString();
		// The whole batch is written by this single execution.
		command.ExecuteNonQuery();
		return command;
	}
	
	/// <summary>
	/// With copy mode on or a matching AltID, it fills the seven parameters and executes the shared
	/// command; otherwise it sets Active for the record in the item's alternative. The command
	/// passed in must have been built for msm_LTSJobStart, since parameters are looked up by name.
	/// </summary>
	public bool Insert(msm_LTSJobStart mymsm_LTSJobStart, ref IDbCommand command) {
		int lTSJobStartAltID = _scenarioManager.GetCurrentAlternative("msm_LTSJobStart").AltID;

		// The alternative comparison uses the item's AltID as given; nothing here assigns it.
		if (_dbCopyMode || lTSJobStartAltID == mymsm_LTSJobStart.AltID) {
			if (command == null)
				command = CreateCommand(mymsm_LTSJobStart);

			((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LTSJobStart.MUID;
			((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LTSJobStart.AltID;
			((IDataParameter)command.Parameters["@ConditionNo"]).Value = mymsm_LTSJobStart.ConditionNo;
			((IDataParameter)command.Parameters["@LocationNo"]).Value = mymsm_LTSJobStart.LocationNo;
			((IDataParameter)command.Parameters["@LocationID"]).Value = mymsm_LTSJobStart.LocationID;
			((IDataParameter)command.Parameters["@StartValue"]).Value = mymsm_LTSJobStart.StartValue;
			((IDataParameter)command.Parameters["@StartTime"]).Value = mymsm_LTSJobStart.StartTime;

			command.ExecuteNonQuery();
		} else {
			// The item's AltID, not the current alternative, selects where Active is set.
			SetValueOfAlternative("msm_LTSJobStart", mymsm_LTSJobStart.MUID, "Active", 1, mymsm_LTSJobStart.AltID);
		}
		return true;
	}
	
	/// <summary>
	/// Four parameters: MUID, AltID and the two stop fields, with active as the literal 1 between
	/// AltID and stopvalue.
	/// </summary>
	public IDbCommand CreateCommand(msm_LTSJobStop mymsm_LTSJobStop) {
		var command = DbConnection.CreateCommand();		

		command.CommandText = String.Format("INSERT INTO msm_LTSJobStop (muid,altid,active,stopvalue,stoptime) VALUES (@MUID,@AltID,1,@StopValue,@StopTime);", GetGeomFromWKBFunction(), SRID, "geometry");
		IDbDataParameter parameter = command.CreateParameter();
		parameter.ParameterName = "@MUID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@AltID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@StopValue";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@StopTime";
		command.Parameters.Add(parameter);
		return command;
	}
	
	public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LTSJobStop, msm_LTSJobStop first) {
		if (!mymsm_LTSJobStop.Any())
			return null;

		var command = DbConnection.CreateCommand();		
		StringBuilder stringBuilder = new StringBuilder();

		int newAlternativeId = -1;
		// Unless this is -1, it overwrites each item's AltID in the loop.
		newAlternativeId = _scenarioManager.GetCurrentAlternative("msm_LTSJobStop").AltID;
		var commandString =
			"INSERT INTO msm_LTSJobStop (muid,altid,active,stopvalue,stoptime";
		stringBuilder.Append(commandString);

		stringBuilder.Append(") VALUES ");

		int index = 0;


		foreach (var myMsmLTSJobStop in mymsm_LTSJobStop) {
			var iterator = myMsmLTSJobStop as msm_LTSJobStop;
			if (newAlternativeId != -1) {
				iterator.AltID = newAlternativeId;
			}
			string indexString = index.ToString(CultureInfo.InvariantCulture);
			// The tuple is opened here and closed by the "),"; appended after the stop fields.
			stringBuilder.Append("(@MUID" + indexString + ",@AltID" + indexString + ",1");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID" + indexString;
			parameter.Value = iterator.MUID;
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID" + indexString;
			parameter.Value = iterator.AltID;
			command.Parameters.Add(parameter);

			stringBuilder.Append(",@StopValue" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StopValue" + indexString;
			parameter.Value = iterator.StopValue;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@StopTime" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StopTime" + indexString;
			parameter.Value = iterator.StopTime;
			command.Parameters.Add(parameter);
			stringBuilder.Append("),");

			index++;
		}

		// The guard at the top ensures a tuple was written, so this drops its trailing comma.
		stringBuilder.Remove(stringBuilder.Length - 1, 1); //Use -1 as last char is ","
		command.CommandText = stringBuilder.ToString();
		command.ExecuteNonQuery();
		return command;
	}
	
	/// <summary>
	/// Executes the msm_LTSJobStop insert when copy mode is on or the AltID matches; otherwise it
	/// sets Active for the record in the item's alternative. The ref command is created on the
	/// first qualifying call only.
	/// </summary>
	public bool Insert(msm_LTSJobStop mymsm_LTSJobStop, ref IDbCommand command) {
		int lTSJobStopAltID = _scenarioManager.GetCurrentAlternative("msm_LTSJobStop").AltID;

		// When the else branch is taken, a null command stays null; it is created only by the
		// first call that actually inserts.
		if (_dbCopyMode || lTSJobStopAltID == mymsm_LTSJobStop.AltID) {
			if (command == null)
				command = CreateCommand(mymsm_LTSJobStop);

			((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LTSJobStop.MUID;
			((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LTSJobStop.AltID;
			((IDataParameter)command.Parameters["@StopValue"]).Value = mymsm_LTSJobStop.StopValue;
			((IDataParameter)command.Parameters["@StopTime"]).Value = mymsm_LTSJobStop.StopTime;

			command.ExecuteNonQuery();
		} else {
			SetValueOfAlternative("msm_LTSJobStop", mymsm_LTSJobStop.MUID, "Active", 1, mymsm_LTSJobStop.AltID);
		}
		return true;
	}
	
	/// <summary>
	/// Same condition and location columns as msm_LTSJobStart, but with stopvalue and stoptime in
	/// place of the start fields. Seven parameters in total.
	/// </summary>
	public IDbCommand CreateCommand(msm_LTSRunS mymsm_LTSRunS) {
		var command = DbConnection.CreateCommand();		

		command.CommandText = String.Format("INSERT INTO msm_LTSRunS (muid,altid,active,conditionno,locationno,locationid,stopvalue,stoptime) VALUES (@MUID,@AltID,1,@ConditionNo,@LocationNo,@LocationID,@StopValue,@StopTime);", GetGeomFromWKBFunction(), SRID, "geometry");
		IDbDataParameter parameter = command.CreateParameter();
		parameter.ParameterName = "@MUID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@AltID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@ConditionNo";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@LocationNo";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@LocationID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@StopValue";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@StopTime";
		command.Parameters.Add(parameter);
		return command;
	}
	
	/// <summary>
	/// Built the same way as the other MultiInsert overloads, with seven parameters per row. An
	/// empty sequence returns null without touching the database.
	/// </summary>
	public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LTSRunS, msm_LTSRunS first) {
		if (!mymsm_LTSRunS.Any())
			return null;

		var command = DbConnection.CreateCommand();		
		StringBuilder stringBuilder = new StringBuilder();

		int newAlternativeId = -1;
		// Every item in this batch receives this AltID unless it is -1.
		newAlternativeId = _scenarioManager.GetCurrentAlternative("msm_LTSRunS").AltID;
		var commandString =
			"INSERT INTO msm_LTSRunS (muid,altid,active,conditionno,locationno,locationid,stopvalue,stoptime";
		stringBuilder.Append(commandString);

		stringBuilder.Append(") VALUES ");

		int index = 0;


		foreach (var myMsmLTSRunS in mymsm_LTSRunS) {
			var iterator = myMsmLTSRunS as msm_LTSRunS;
			if (newAlternativeId != -1) {
				iterator.AltID = newAlternativeId;
			}
			string indexString = index.ToString(CultureInfo.InvariantCulture);
			// Literal 1 for active sits third in each tuple, matching the header order.
			stringBuilder.Append("(@MUID" + indexString + ",@AltID" + indexString + ",1");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID" + indexString;
			parameter.Value = iterator.MUID;
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID" + indexString;
			parameter.Value = iterator.AltID;
			command.Parameters.Add(parameter);

			stringBuilder.Append(",@ConditionNo" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ConditionNo" + indexString;
			parameter.Value = iterator.ConditionNo;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@LocationNo" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@LocationNo" + indexString;
			parameter.Value = iterator.LocationNo;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@LocationID" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@LocationID" + indexString;
			parameter.Value = iterator.LocationID;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@StopValue" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StopValue" + indexString;
			parameter.Value = iterator.StopValue;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@StopTime" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StopTime" + indexString;
			parameter.Value = iterator.StopTime;
			command.Parameters.Add(parameter);
			stringBuilder.Append("),");

			index++;
		}

		// The guard at the top ensures at least one tuple, so this removes its trailing comma.
		stringBuilder.Remove(stringBuilder.Length - 1, 1); //Use -1 as last char is ","
		command.CommandText = stringBuilder.ToString();
		// One execution writes every row. If it fails, the AltID changes already made to the items
		// remain.
		command.ExecuteNonQuery();
		return command;
	}
	
	/// <summary>
	/// With copy mode on or a matching AltID, it assigns the seven parameters and executes.
	/// Otherwise it passes the table name, MUID, Active, 1 and the item's AltID to
	/// SetValueOfAlternative.
	/// </summary>
	public bool Insert(msm_LTSRunS mymsm_LTSRunS, ref IDbCommand command) {
		int lTSRunSAltID = _scenarioManager.GetCurrentAlternative("msm_LTSRunS").AltID;

		// The current alternative is compared with the item's own AltID; Insert does not change
		// the AltID.
		if (_dbCopyMode || lTSRunSAltID == mymsm_LTSRunS.AltID) {
			if (command == null)
				command = CreateCommand(mymsm_LTSRunS);

			((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LTSRunS.MUID;
			((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LTSRunS.AltID;
			((IDataParameter)command.Parameters["@ConditionNo"]).Value = mymsm_LTSRunS.ConditionNo;
			((IDataParameter)command.Parameters["@LocationNo"]).Value = mymsm_LTSRunS.LocationNo;
			((IDataParameter)command.Parameters["@LocationID"]).Value = mymsm_LTSRunS.LocationID;
			((IDataParameter)command.Parameters["@StopValue"]).Value = mymsm_LTSRunS.StopValue;
			((IDataParameter)command.Parameters["@StopTime"]).Value = mymsm_LTSRunS.StopTime;

			command.ExecuteNonQuery();
		} else {
			SetValueOfAlternative("msm_LTSRunS", mymsm_LTSRunS.MUID, "Active", 1, mymsm_LTSRunS.AltID);
		}
		return true;
	}
	
	/// <summary>
	/// Five condition parameters follow MUID, AltID and the active literal, in column order
	/// condition1 to condition5.
	/// </summary>
	public IDbCommand CreateCommand(msm_LTSRunM mymsm_LTSRunM) {
		var command = DbConnection.CreateCommand();		

		command.CommandText = String.Format("INSERT INTO msm_LTSRunM (muid,altid,active,condition1,condition2,condition3,condition4,condition5) VALUES (@MUID,@AltID,1,@Condition1,@Condition2,@Condition3,@Condition4,@Condition5);", GetGeomFromWKBFunction(), SRID, "geometry");
		IDbDataParameter parameter = command.CreateParameter();
		parameter.ParameterName = "@MUID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@AltID";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@Condition1";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@Condition2";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@Condition3";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@Condition4";
		command.Parameters.Add(parameter);
		parameter = command.CreateParameter();
		parameter.ParameterName = "@Condition5";
		command.Parameters.Add(parameter);
		return command;
	}
	
	/// <summary>
	/// Built the same way as the other MultiInsert overloads, with seven parameters per row.
	/// Returns null for an empty sequence, and otherwise the executed command.
	/// </summary>
	public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LTSRunM, msm_LTSRunM first) {
		if (!mymsm_LTSRunM.Any())
			return null;

		var command = DbConnection.CreateCommand();		
		StringBuilder stringBuilder = new StringBuilder();

		int newAlternativeId = -1;
		// Unless this is -1, it replaces each item's AltID in the loop below.
		newAlternativeId = _scenarioManager.GetCurrentAlternative("msm_LTSRunM").AltID;
		var commandString =
			"INSERT INTO msm_LTSRunM (muid,altid,active,condition1,condition2,condition3,condition4,condition5";
		stringBuilder.Append(commandString);

		stringBuilder.Append(") VALUES ");

		int index = 0;


		foreach (var myMsmLTSRunM in mymsm_LTSRunM) {
			// Each item must be an msm_LTSRunM for the field reads below to succeed.
			var iterator = myMsmLTSRunM as msm_LTSRunM;
			if (newAlternativeId != -1) {
				iterator.AltID = newAlternativeId;
			}
			string indexString = index.ToString(CultureInfo.InvariantCulture);
			stringBuilder.Append("(@MUID" + indexString + ",@AltID" + indexString + ",1");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID" + indexString;
			parameter.Value = iterator.MUID;
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID" + indexString;
			parameter.Value = iterator.AltID;
			command.Parameters.Add(parameter);

			// The row index is appended right after the column digit: row 0 gives @Condition10 and
			// row 1 gives @Condition11. Names stay unique because each condition name ends in
			// exactly one column digit before the index.
			stringBuilder.Append(",@Condition1" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Condition1" + indexString;
			parameter.Value = iterator.Condition1;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@Condition2" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Condition2" + indexString;
			parameter.Value = iterator.Condition2;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@Condition3" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Condition3" + indexString;
			parameter.Value = iterator.Condition3;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@Condition4" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Condition4" + indexString;
			parameter.Value = iterator.Condition4;
			command.Parameters.Add(parameter);
			stringBuilder.Append(",@Condition5" + indexString);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Condition5" + indexString;
			parameter.Value = iterator.Condition5;
			command.Parameters.Add(parameter);
			// Closes this row's tuple with a comma, which is removed for the last row after the
			// loop.
			stringBuilder.Append("),");

			index++;
		}

		// The guard at the top ensures at least one tuple, so the removed character is its
		// trailing comma.
		stringBuilder.Remove(stringBuilder.Length - 1, 1); //Use -1 as last char is ","
		command.CommandText = stringBuilder.ToString();
		// All rows go in one execution, with seven parameters per item.
		command.ExecuteNonQuery();
		return command;
	}
#endregion
#endregion
}
#endregion
}
