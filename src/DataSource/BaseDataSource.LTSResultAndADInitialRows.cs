/*
 * Builds and runs parameterized SQL INSERT commands for the LTS run, initial-condition and result
 * tables, plus the AD component-initial and dispersion tables. Each table has up to three parts
 * that work together. CreateCommand prepares a single-row INSERT with named but empty parameters.
 * Insert fills that command for one record and runs it, reusing the command the caller passes back
 * by ref. MultiInsert writes a whole batch in one statement with numbered parameters. All of them
 * depend on the shared DbConnection, _scenarioManager and _dbCopyMode, and every INSERT here
 * writes the active column as the literal 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
	public abstract partial class BaseDataSource : IDataSource
	{
		public bool Insert(msm_LTSRunM mymsm_LTSRunM, ref IDbCommand command)
		{
			// The current alternative for this table decides whether the record becomes a real
			// row. For example, if the current AltID is 3 and the record's AltID is 3, it is
			// inserted; if the record's AltID is 5, it is not.
			var altId = _scenarioManager.GetCurrentAlternative("msm_LTSRunM").AltID;
			// Copy mode skips the alternative check, so every record is inserted with its own
			// AltID unchanged.
			if (_dbCopyMode || altId == mymsm_LTSRunM.AltID)
			{
				// A command is created only when the caller has none. A non-null command is
				// assumed to come from the matching CreateCommand overload, since the indexers
				// below look up parameters by exact name.
				if (command == null)
				{
					command = CreateCommand(mymsm_LTSRunM);
				}
				((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LTSRunM.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LTSRunM.AltID;
				((IDataParameter)command.Parameters["@Condition1"]).Value = mymsm_LTSRunM.Condition1;
				((IDataParameter)command.Parameters["@Condition2"]).Value = mymsm_LTSRunM.Condition2;
				((IDataParameter)command.Parameters["@Condition3"]).Value = mymsm_LTSRunM.Condition3;
				((IDataParameter)command.Parameters["@Condition4"]).Value = mymsm_LTSRunM.Condition4;
				((IDataParameter)command.Parameters["@Condition5"]).Value = mymsm_LTSRunM.Condition5;
				// Runs the INSERT once for this record. The command stays open for reuse, so the
				// next call only needs to set new values.
				command.ExecuteNonQuery();
			}
			else
			{
				// When the record's alternative is not the current one and copy mode is off, no
				// row is inserted. Instead the table name, MUID, the column name "Active", the
				// value 1 and the record's AltID are passed to SetValueOfAlternative.
				SetValueOfAlternative("msm_LTSRunM", mymsm_LTSRunM.MUID, "Active", 1, mymsm_LTSRunM.AltID);
			}
			// The result is true on both paths, so callers cannot use it to tell whether a row was
			// inserted or the record was routed to SetValueOfAlternative.
			return true;
		}

		/// <summary>
		/// Prepares a single-row INSERT into msm_LTSInit without executing it. The six parameters
		/// are added unnamed-value and are filled later by Insert(msm_LTSInit). The parameter names
		/// here must match the names Insert looks up.
		/// </summary>
		public IDbCommand CreateCommand(msm_LTSInit mymsm_LTSInit)
		{
			var command = DbConnection.CreateCommand();
			// Active is hard-coded to 1 in the VALUES list, so only six of the seven columns are
			// bound to parameters.
			command.CommandText = String.Format("INSERT INTO msm_LTSInit (muid,altid,active,initfrom,initto,hotstartfilename,initdate) " +
																						"VALUES (@MUID,@AltID,1,@InitFrom,@InitTo,@HotStartFilename,@InitDate);", GetGeomFromWKBFunction(), SRID, "geometry");
			// One parameter object is reused as a variable only; each CreateParameter call makes a
			// new object before it is added, so each name gets its own parameter.
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@InitFrom";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@InitTo";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@HotStartFilename";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@InitDate";
			command.Parameters.Add(parameter);
			return command;
		}

		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LTSInit, msm_LTSInit first)
		{
			// An empty batch returns null without touching the database. Callers must handle null
			// rather than a command.
			if (!mymsm_LTSInit.Any())
			{
				return null;
			}
			IDbCommand command = DbConnection.CreateCommand();
			var stringBuilder = new StringBuilder();
			var newAltId = -1;
			// The current alternative's ID replaces each item's AltID. The -1 start value only
			// matters if the scenario manager itself reports -1, and in that case the items keep
			// their own AltIDs.
			newAltId = _scenarioManager.GetCurrentAlternative("msm_LTSInit").AltID;
			var query = "INSERT INTO msm_LTSInit (muid,altid,active,initfrom,initto,hotstartfilename,initdate";
			stringBuilder.Append(query);
			stringBuilder.Append(") VALUES ");
			// count numbers each row's parameters, so names stay unique across the whole
			// statement: row 0 uses @MUID0, row 1 uses @MUID1, and so on.
			var count = 0;
			foreach (IMUData mymsmLtsInit in mymsm_LTSInit)
			{
				var mymsm_LTSInit2 = mymsmLtsInit as msm_LTSInit;
				if (newAltId != -1)
				{
					mymsm_LTSInit2.AltID = newAltId;
				}
				// The invariant culture keeps the suffix as plain digits, so the parameter names
				// in the SQL text and the names in the parameter collection always match.
				var countString = count.ToString(System.Globalization.CultureInfo.InvariantCulture);
				// Opens the row tuple with MUID, AltID and the literal 1 for active. Each
				// following column adds both its placeholder to the text and a parameter with the
				// same name.
				stringBuilder.Append("(@MUID" + countString + ",@AltID" + countString + ",1");
				var parameter = command.CreateParameter();
				parameter.ParameterName = "@MUID" + countString;
				parameter.Value = mymsm_LTSInit2.MUID;
				command.Parameters.Add(parameter);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@AltID" + countString;
				parameter.Value = mymsm_LTSInit2.AltID;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@InitFrom" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@InitFrom" + countString;
				parameter.Value = mymsm_LTSInit2.InitFrom;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@InitTo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@InitTo" + countString;
				parameter.Value = mymsm_LTSInit2.InitTo;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@HotStartFilename" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@HotStartFilename" + countString;
				parameter.Value = mymsm_LTSInit2.HotStartFilename;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@InitDate" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@InitDate" + countString;
				parameter.Value = mymsm_LTSInit2.InitDate;
				command.Parameters.Add(parameter);
				// Every row ends with "),", including the last one. The trailing comma is removed
				// once the loop finishes.
				stringBuilder.Append("),");
				count++;
			}
			// Drops the final comma from the last row. This is only reached with at least one row,
			// so the builder always ends in a comma at this point.
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
			command.CommandText = stringBuilder.ToString();
			// The whole batch runs as a single statement, so the number of parameters grows with
			// the batch size: six per msm_LTSInit row.
			command.ExecuteNonQuery();
			// The executed command is returned to the caller. Unlike Insert, it is not meant to be
			// reused for another batch, because its text and parameters are specific to this
			// batch.
			return command;
		}

		/// <summary>
		/// Same pattern as the msm_LTSRunM Insert. It reuses the command from
		/// CreateCommand(msm_LTSInit) through the ref parameter and rebinds the six parameters by
		/// name. Rows whose alternative is not current go to SetValueOfAlternative.
		/// </summary>
		public bool Insert(msm_LTSInit mymsm_LTSInit, ref IDbCommand command)
		{
			var altId = _scenarioManager.GetCurrentAlternative("msm_LTSInit").AltID;
			if (_dbCopyMode || altId == mymsm_LTSInit.AltID)
			{
				if (command == null)
				{
					command = CreateCommand(mymsm_LTSInit);
				}
				((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LTSInit.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LTSInit.AltID;
				((IDataParameter)command.Parameters["@InitFrom"]).Value = mymsm_LTSInit.InitFrom;
				((IDataParameter)command.Parameters["@InitTo"]).Value = mymsm_LTSInit.InitTo;
				((IDataParameter)command.Parameters["@HotStartFilename"]).Value = mymsm_LTSInit.HotStartFilename;
				((IDataParameter)command.Parameters["@InitDate"]).Value = mymsm_LTSInit.InitDate;
				command.ExecuteNonQuery();
			}
			else
			{
				SetValueOfAlternative("msm_LTSInit", mymsm_LTSInit.MUID, "Active", 1, mymsm_LTSInit.AltID);
			}
			return true;
		}

		public IDbCommand CreateCommand(msm_LTSInito mymsm_LTSInito)
		{
			var command = DbConnection.CreateCommand();
			command.CommandText = String.Format("INSERT INTO msm_LTSInito (muid,altid,active,initcondno) " +
																						"VALUES (@MUID,@AltID,1,@InitCondNo);", GetGeomFromWKBFunction(), SRID, "geometry");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@InitCondNo";
			command.Parameters.Add(parameter);
			return command;
		}


		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LTSInito, msm_LTSInito first)
		{
			if (!mymsm_LTSInito.Any())
			{
				return null;
			}
			IDbCommand command = DbConnection.CreateCommand();
			var stringBuilder = new StringBuilder();
			var newAltId = -1;
			// Every item is stamped with the current msm_LTSInito alternative unless that ID is
			// -1. The change is written to the caller's objects.
			newAltId = _scenarioManager.GetCurrentAlternative("msm_LTSInito").AltID;
			var query = "INSERT INTO msm_LTSInito (muid,altid,active,initcondno";
			stringBuilder.Append(query);
			stringBuilder.Append(") VALUES ");
			var count = 0;
			foreach (IMUData mymsmLtsInito in mymsm_LTSInito)
			{
				// Each item is read as msm_LTSInito, so the batch is expected to hold only that
				// type.
				var mymsm_LTSInito2 = mymsmLtsInito as msm_LTSInito;
				if (newAltId != -1)
				{
					mymsm_LTSInito2.AltID = newAltId;
				}
				var countString = count.ToString(System.Globalization.CultureInfo.InvariantCulture);
				stringBuilder.Append("(@MUID" + countString + ",@AltID" + countString + ",1");
				var parameter = command.CreateParameter();
				parameter.ParameterName = "@MUID" + countString;
				parameter.Value = mymsm_LTSInito2.MUID;
				command.Parameters.Add(parameter);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@AltID" + countString;
				parameter.Value = mymsm_LTSInito2.AltID;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@InitCondNo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@InitCondNo" + countString;
				parameter.Value = mymsm_LTSInito2.InitCondNo;
				command.Parameters.Add(parameter);
				stringBuilder.Append("),");
				count++;
			}
			// Removes the comma left after the last tuple before the SQL is set and executed.
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
			command.CommandText = stringBuilder.ToString();
			command.ExecuteNonQuery();
			return command;
		}

		/// <summary>
		/// Single-record counterpart of the msm_LTSInito MultiInsert. Here the record's own AltID
		/// is kept and compared with the current alternative instead of being overwritten. A
		/// mismatch outside copy mode is sent to SetValueOfAlternative.
		/// </summary>
		public bool Insert(msm_LTSInito mymsm_LTSInito, ref IDbCommand command)
		{
			var altId = _scenarioManager.GetCurrentAlternative("msm_LTSInito").AltID;
			if (_dbCopyMode || altId == mymsm_LTSInito.AltID)
			{
				if (command == null)
				{
					command = CreateCommand(mymsm_LTSInito);
				}
				((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LTSInito.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LTSInito.AltID;
				((IDataParameter)command.Parameters["@InitCondNo"]).Value = mymsm_LTSInito.InitCondNo;
				command.ExecuteNonQuery();
			}
			else
			{
				SetValueOfAlternative("msm_LTSInito", mymsm_LTSInito.MUID, "Active", 1, mymsm_LTSInito.AltID);
			}
			return true;
		}

		/// <summary>
		/// Prepares the msm_LTSResult INSERT with seven named parameters, Dth through
		/// StatFrequencyNo after MUID and AltID. Insert(msm_LTSResult) looks these up by exactly
		/// these names.
		/// </summary>
		public IDbCommand CreateCommand(msm_LTSResult mymsm_LTSResult)
		{
			var command = DbConnection.CreateCommand();
			command.CommandText = String.Format("INSERT INTO msm_LTSResult (muid,altid,active,dth,dtqv,dtqtn,emissionsno,statfrequencyno) " +
																						"VALUES (@MUID,@AltID,1,@Dth,@DtQV,@DtQTn,@EmissionsNo,@StatFrequencyNo);", GetGeomFromWKBFunction(), SRID, "geometry");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Dth";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@DtQV";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@DtQTn";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@EmissionsNo";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StatFrequencyNo";
			command.Parameters.Add(parameter);
			return command;
		}


		/// <summary>
		/// Batch insert for msm_LTSResult with seven parameters per row, so two items give 14
		/// parameters. It returns null for an empty batch and otherwise runs one multi-row
		/// statement.
		/// </summary>
		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LTSResult, msm_LTSResult first)
		{
			if (!mymsm_LTSResult.Any())
			{
				return null;
			}
			IDbCommand command = DbConnection.CreateCommand();
			var stringBuilder = new StringBuilder();
			var newAltId = -1;
			newAltId = _scenarioManager.GetCurrentAlternative("msm_LTSResult").AltID;
			var query = "INSERT INTO msm_LTSResult (muid,altid,active,dth,dtqv,dtqtn,emissionsno,statfrequencyno";
			stringBuilder.Append(query);
			stringBuilder.Append(") VALUES ");
			var count = 0;
			foreach (IMUData mymsmLtsResult in mymsm_LTSResult)
			{
				var mymsm_LTSResult2 = mymsmLtsResult as msm_LTSResult;
				if (newAltId != -1)
				{
					mymsm_LTSResult2.AltID = newAltId;
				}
				// The row index becomes the suffix for all seven parameter names of this item,
				// which keeps them distinct from the other rows.
				var countString = count.ToString(System.Globalization.CultureInfo.InvariantCulture);
				stringBuilder.Append("(@MUID" + countString + ",@AltID" + countString + ",1");
				var parameter = command.CreateParameter();
				parameter.ParameterName = "@MUID" + countString;
				parameter.Value = mymsm_LTSResult2.MUID;
				command.Parameters.Add(parameter);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@AltID" + countString;
				parameter.Value = mymsm_LTSResult2.AltID;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@Dth" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@Dth" + countString;
				parameter.Value = mymsm_LTSResult2.Dth;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@DtQV" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@DtQV" + countString;
				parameter.Value = mymsm_LTSResult2.DtQV;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@DtQTn" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@DtQTn" + countString;
				parameter.Value = mymsm_LTSResult2.DtQTn;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@EmissionsNo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@EmissionsNo" + countString;
				parameter.Value = mymsm_LTSResult2.EmissionsNo;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@StatFrequencyNo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@StatFrequencyNo" + countString;
				parameter.Value = mymsm_LTSResult2.StatFrequencyNo;
				command.Parameters.Add(parameter);
				stringBuilder.Append("),");
				count++;
			}
			// The trailing comma from the last "),"" is trimmed here. Without this step the
			// statement would end in a dangling comma.
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
			command.CommandText = stringBuilder.ToString();
			command.ExecuteNonQuery();
			return command;
		}

		/// <summary>
		/// Fills and runs the cached msm_LTSResult command for one record. If the record's
		/// alternative is not current and copy mode is off, it defers to SetValueOfAlternative. It
		/// returns true either way.
		/// </summary>
		public bool Insert(msm_LTSResult mymsm_LTSResult, ref IDbCommand command)
		{
			var altId = _scenarioManager.GetCurrentAlternative("msm_LTSResult").AltID;
			if (_dbCopyMode || altId == mymsm_LTSResult.AltID)
			{
				if (command == null)
				{
					command = CreateCommand(mymsm_LTSResult);
				}
				((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LTSResult.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LTSResult.AltID;
				((IDataParameter)command.Parameters["@Dth"]).Value = mymsm_LTSResult.Dth;
				((IDataParameter)command.Parameters["@DtQV"]).Value = mymsm_LTSResult.DtQV;
				((IDataParameter)command.Parameters["@DtQTn"]).Value = mymsm_LTSResult.DtQTn;
				((IDataParameter)command.Parameters["@EmissionsNo"]).Value = mymsm_LTSResult.EmissionsNo;
				((IDataParameter)command.Parameters["@StatFrequencyNo"]).Value = mymsm_LTSResult.StatFrequencyNo;
				command.ExecuteNonQuery();
			}
			else
			{
				SetValueOfAlternative("msm_LTSResult", mymsm_LTSResult.MUID, "Active", 1, mymsm_LTSResult.AltID);
			}
			return true;
		}

		/// <summary>
		/// Prepares the msm_LTSResultLocal INSERT. It has eight named parameters plus the literal
		/// active value 1.
		/// </summary>
		public IDbCommand CreateCommand(msm_LTSResultLocal mymsm_LTSResultLocal)
		{
			var command = DbConnection.CreateCommand();
			// The column list and the VALUES list must stay in the same order. Adding a column
			// means updating both lists, adding a parameter here, and setting that parameter in
			// Insert(msm_LTSResultLocal).
			command.CommandText = String.Format("INSERT INTO msm_LTSResultLocal (muid,altid,active,resultno,elementtypeno,statlocationno,statlocation,saveno,eventlimit) " +
																						"VALUES (@MUID,@AltID,1,@ResultNo,@ElementTypeNo,@StatLocationNo,@StatLocation,@SaveNo,@EventLimit);", GetGeomFromWKBFunction(), SRID, "geometry");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ResultNo";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ElementTypeNo";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StatLocationNo";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StatLocation";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@SaveNo";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@EventLimit";
			command.Parameters.Add(parameter);
			return command;
		}


		/// <summary>
		/// Batch insert for msm_LTSResultLocal with eight parameters per row. It overwrites each
		/// item's AltID with the current alternative unless that ID is -1, and it returns null for
		/// an empty batch.
		/// </summary>
		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LTSResultLocal, msm_LTSResultLocal first)
		{
			if (!mymsm_LTSResultLocal.Any())
			{
				return null;
			}
			IDbCommand command = DbConnection.CreateCommand();
			var stringBuilder = new StringBuilder();
			var newAltId = -1;
			newAltId = _scenarioManager.GetCurrentAlternative("msm_LTSResultLocal").AltID;
			var query = "INSERT INTO msm_LTSResultLocal (muid,altid,active,resultno,elementtypeno,statlocationno,statlocation,saveno,eventlimit";
			stringBuilder.Append(query);
			stringBuilder.Append(") VALUES ");
			var count = 0;
			foreach (IMUData mymsmLtsResultLocal in mymsm_LTSResultLocal)
			{
				var mymsm_LTSResultLocal2 = mymsmLtsResultLocal as msm_LTSResultLocal;
				if (newAltId != -1)
				{
					mymsm_LTSResultLocal2.AltID = newAltId;
				}
				var countString = count.ToString(System.Globalization.CultureInfo.InvariantCulture);
				// Each tuple starts the same way as in the single-row command: MUID, AltID, then
				// active as 1.
				stringBuilder.Append("(@MUID" + countString + ",@AltID" + countString + ",1");
				var parameter = command.CreateParameter();
				parameter.ParameterName = "@MUID" + countString;
				parameter.Value = mymsm_LTSResultLocal2.MUID;
				command.Parameters.Add(parameter);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@AltID" + countString;
				parameter.Value = mymsm_LTSResultLocal2.AltID;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@ResultNo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@ResultNo" + countString;
				parameter.Value = mymsm_LTSResultLocal2.ResultNo;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@ElementTypeNo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@ElementTypeNo" + countString;
				parameter.Value = mymsm_LTSResultLocal2.ElementTypeNo;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@StatLocationNo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@StatLocationNo" + countString;
				parameter.Value = mymsm_LTSResultLocal2.StatLocationNo;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@StatLocation" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@StatLocation" + countString;
				parameter.Value = mymsm_LTSResultLocal2.StatLocation;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@SaveNo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@SaveNo" + countString;
				parameter.Value = mymsm_LTSResultLocal2.SaveNo;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@EventLimit" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@EventLimit" + countString;
				parameter.Value = mymsm_LTSResultLocal2.EventLimit;
				command.Parameters.Add(parameter);
				stringBuilder.Append("),");
				count++;
			}
			// Removes the final comma before the statement is run as one command.
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
			command.CommandText = stringBuilder.ToString();
			command.ExecuteNonQuery();
			return command;
		}

		/// <summary>
		/// Single-record write for msm_LTSResultLocal. It reuses the ref command and binds the
		/// eight values by name. Records outside the current alternative, when not in copy mode, go
		/// to SetValueOfAlternative.
		/// </summary>
		public bool Insert(msm_LTSResultLocal mymsm_LTSResultLocal, ref IDbCommand command)
		{
			var altId = _scenarioManager.GetCurrentAlternative("msm_LTSResultLocal").AltID;
			if (_dbCopyMode || altId == mymsm_LTSResultLocal.AltID)
			{
				if (command == null)
				{
					command = CreateCommand(mymsm_LTSResultLocal);
				}
				((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_LTSResultLocal.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LTSResultLocal.AltID;
				((IDataParameter)command.Parameters["@ResultNo"]).Value = mymsm_LTSResultLocal.ResultNo;
				((IDataParameter)command.Parameters["@ElementTypeNo"]).Value = mymsm_LTSResultLocal.ElementTypeNo;
				((IDataParameter)command.Parameters["@StatLocationNo"]).Value = mymsm_LTSResultLocal.StatLocationNo;
				((IDataParameter)command.Parameters["@StatLocation"]).Value = mymsm_LTSResultLocal.StatLocation;
				((IDataParameter)command.Parameters["@SaveNo"]).Value = mymsm_LTSResultLocal.SaveNo;
				((IDataParameter)command.Parameters["@EventLimit"]).Value = mymsm_LTSResultLocal.EventLimit;
				command.ExecuteNonQuery();
			}
			else
			{
				// No row is inserted on this path. The record's MUID and AltID are passed on
				// together with the column name "Active" and the value 1.
				SetValueOfAlternative("msm_LTSResultLocal", mymsm_LTSResultLocal.MUID, "Active", 1, mymsm_LTSResultLocal.AltID);
			}
			return true;
		}

		/// <summary>
		/// Prepares the msm_ADComponentIni INSERT. It has seven named parameters, from ComponentID
		/// through InitCondLocalValue after MUID and AltID.
		/// </summary>
		public IDbCommand CreateCommand(msm_ADComponentIni mymsm_ADComponentIni)
		{
			var command = DbConnection.CreateCommand();
			command.CommandText = String.Format("INSERT INTO msm_ADComponentIni (muid,altid,active,componentid,connectiontypeno,nodeid,nodelistfile,initcondlocalvalue) " +
																						"VALUES (@MUID,@AltID,1,@ComponentID,@ConnectionTypeNo,@NodeID,@NodeListFile,@InitCondLocalValue);", GetGeomFromWKBFunction(), SRID, "geometry");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ComponentID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ConnectionTypeNo";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@NodeID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@NodeListFile";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@InitCondLocalValue";
			command.Parameters.Add(parameter);
			return command;
		}


		/// <summary>
		/// Batch insert for msm_ADComponentIni with seven parameters per row, built and trimmed the
		/// same way as the other batches. The returned command has already been executed.
		/// </summary>
		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_ADComponentIni, msm_ADComponentIni first)
		{
			if (!mymsm_ADComponentIni.Any())
			{
				return null;
			}
			IDbCommand command = DbConnection.CreateCommand();
			var stringBuilder = new StringBuilder();
			var newAltId = -1;
			// The current msm_ADComponentIni alternative overrides every item's AltID unless it is
			// -1.
			newAltId = _scenarioManager.GetCurrentAlternative("msm_ADComponentIni").AltID;
			var query = "INSERT INTO msm_ADComponentIni (muid,altid,active,componentid,connectiontypeno,nodeid,nodelistfile,initcondlocalvalue";
			stringBuilder.Append(query);
			stringBuilder.Append(") VALUES ");
			var count = 0;
			foreach (IMUData mymsmADComponentIni in mymsm_ADComponentIni)
			{
				var mymsm_ADComponentIni2 = mymsmADComponentIni as msm_ADComponentIni;
				if (newAltId != -1)
				{
					mymsm_ADComponentIni2.AltID = newAltId;
				}
				var countString = count.ToString(System.Globalization.CultureInfo.InvariantCulture);
				stringBuilder.Append("(@MUID" + countString + ",@AltID" + countString + ",1");
				var parameter = command.CreateParameter();
				parameter.ParameterName = "@MUID" + countString;
				parameter.Value = mymsm_ADComponentIni2.MUID;
				command.Parameters.Add(parameter);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@AltID" + countString;
				parameter.Value = mymsm_ADComponentIni2.AltID;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@ComponentID" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@ComponentID" + countString;
				parameter.Value = mymsm_ADComponentIni2.ComponentID;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@ConnectionTypeNo" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@ConnectionTypeNo" + countString;
				parameter.Value = mymsm_ADComponentIni2.ConnectionTypeNo;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@NodeID" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@NodeID" + countString;
				parameter.Value = mymsm_ADComponentIni2.NodeID;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@NodeListFile" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@NodeListFile" + countString;
				parameter.Value = mymsm_ADComponentIni2.NodeListFile;
				command.Parameters.Add(parameter);
				stringBuilder.Append(",@InitCondLocalValue" + countString);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@InitCondLocalValue" + countString;
				parameter.Value = mymsm_ADComponentIni2.InitCondLocalValue;
				command.Parameters.Add(parameter);
				stringBuilder.Append("),");
				count++;
			}
			// Trims the trailing comma left after the last row's "),".
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
			command.CommandText = stringBuilder.ToString();
			command.ExecuteNonQuery();
			return command;
		}

		/// <summary>
		/// Writes one msm_ADComponentIni record through the cached command. It follows the same
		/// rule as the other Insert overloads: insert when in copy mode or when the AltID matches
		/// the current alternative, otherwise call SetValueOfAlternative.
		/// </summary>
		public bool Insert(msm_ADComponentIni mymsm_ADComponentIni, ref IDbCommand command)
		{
			var altId = _scenarioManager.GetCurrentAlternative("msm_ADComponentIni").AltID;
			if (_dbCopyMode || altId == mymsm_ADComponentIni.AltID)
			{
				if (command == null)
				{
					command = CreateCommand(mymsm_ADComponentIni);
				}
				((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_ADComponentIni.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_ADComponentIni.AltID;
				((IDataParameter)command.Parameters["@ComponentID"]).Value = mymsm_ADComponentIni.ComponentID;
				((IDataParameter)command.Parameters["@ConnectionTypeNo"]).Value = mymsm_ADComponentIni.ConnectionTypeNo;
				((IDataParameter)command.Parameters["@NodeID"]).Value = mymsm_ADComponentIni.NodeID;
				((IDataParameter)command.Parameters["@NodeListFile"]).Value = mymsm_ADComponentIni.NodeListFile;
				((IDataParameter)command.Parameters["@InitCondLocalValue"]).Value = mymsm_ADComponentIni.InitCondLocalValue;
				command.ExecuteNonQuery();
			}
			else
			{
				// Records from a different alternative are not inserted here. They are handed to
				// SetValueOfAlternative with the column name "Active" and the value 1.
				SetValueOfAlternative("msm_ADComponentIni", mymsm_ADComponentIni.MUID, "Active", 1, mymsm_ADComponentIni.AltID);
			}
			return true;
		}

		/// <summary>
		/// Prepares the single-row msm_ADDispersion INSERT. It binds MUID, AltID and the four
		/// dispersion values by name, and writes active as 1. The command is returned unexecuted,
		/// and the caller sets the parameter values.
		/// </summary>
		public IDbCommand CreateCommand(msm_ADDispersion mymsm_ADDispersion)
		{
			var command = DbConnection.CreateCommand();
			// The six parameter names in this SQL must match the parameters added below, because
			// values are bound to them by name.
			command.CommandText = String.Format("INSERT INTO msm_ADDispersion (muid,altid,active,dispfactor,exponent,mindispcoef,maxdispcoef) " +
																						"VALUES (@MUID,@AltID,1,@DispFactor,@Exponent,@MinDispCoef,@MaxDispCoef);", GetGeomFromWKBFunction(), SRID, "geometry");
			var parameter = command.CreateParameter();
			parameter.ParameterName = "@MUID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AltID";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@DispFactor";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Exponent";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@MinDispCoef";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@MaxDispCoef";
			command.Parameters.Add(parameter);
			return command;
		}
	}
}
