/*
 * Builds and runs parameterized SQL INSERT statements for the msm_ECOLABForcing, msm_ECOLABCoeff,
 * m_StatusCode and msm_2DOverland tables over the shared DbConnection. For the first three tables,
 * CreateCommand prepares a single-row INSERT with empty parameters, and Insert fills them from one
 * record and executes, creating the command on first use and handing it back through a ref
 * argument for reuse. MultiInsert writes a whole batch as one multi-row INSERT. Insert and
 * MultiInsert consult _scenarioManager for the table's current alternative, and Insert also reads
 * _dbCopyMode. msm_2DOverland gets only the single-row command builder.
 */
#pragma warning disable C1591

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
#region Using Directives

#region Using system directives
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
#endregion

#region Using Amelia directives -
using LANNOLOR.Amelia.DataModule.Interface;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Math.Expression;
#endregion

#endregion
    


#region Amelia module Datasource Class

public abstract partial class BaseDataSource
{
#region msm_ECOLABForcing Command and insert methods
/// <summary>
/// Prepares a reusable single-row INSERT for msm_ECOLABForcing. The argument's values are not read
/// here, because Insert assigns each parameter by name before every execution.
/// </summary>
public IDbCommand CreateCommand(msm_ECOLABForcing mymsm_ECOLABForcing)
{
IDbCommand command = DbConnection.CreateCommand();
// The column list and the VALUES list line up position by position, with active written as the
// constant 1 rather than bound to a parameter. A new column must be added to both lists and given
// a matching parameter below.
command.CommandText = string.Format(@"INSERT INTO msm_ECOLABForcing (muid,altid,active,ecolabtemplateid,forcingid,id,tstypeno,value,tsfilename,tsitemno,tsitemid,description) VALUES (@MUID,@AltID,1,@ECOLABTemplateID,@ForcingID,@ID,@TSTypeNo,@Value,@TSFileName,@TSItemNo,@TSItemID,@Description);", GetGeomFromWKBFunction(), SRID, "geometry");
// Parameters are created empty. Their names must match both the placeholders in the SQL and the
// names Insert looks up.
IDbDataParameter param = command.CreateParameter();
param.ParameterName = "@MUID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@AltID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ECOLABTemplateID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ForcingID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@TSTypeNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@Value";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@TSFileName";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@TSItemNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@TSItemID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@Description";
command.Parameters.Add(param);
return command;
}

/// <summary>
/// Writes every record of the batch with one INSERT ... VALUES (...),(...) statement and executes
/// it right away. It returns the already executed command, or null for an empty batch. Each row
/// gets its own parameter set, named with the row index as a suffix, so the statement holds one
/// parameter per bound column per row.
/// </summary>
public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_ECOLABForcing, msm_ECOLABForcing first)
{
// An empty batch returns before any command is created, so callers must accept null. Any() and the
// loop below each enumerate the sequence, so a lazily built sequence is evaluated twice.
if (!mymsm_ECOLABForcing.Any()) 
	return null;
IDbCommand command = DbConnection.CreateCommand();
StringBuilder body = new StringBuilder();
int currentAltid = -1;
// The current alternative's AltID for this table replaces each record's AltID in the loop whenever
// it is not -1.
currentAltid = this._scenarioManager.GetCurrentAlternative("msm_ECOLABForcing").AltID;
string insertInto = @"INSERT INTO msm_ECOLABForcing (muid,altid,active,ecolabtemplateid,forcingid,id,tstypeno,value,tsfilename,tsitemno,tsitemid,description";
body.Append(insertInto);
body.Append(") VALUES ");
int i = 0;
// The loop casts every IMUData to msm_ECOLABForcing. An item of any other type throws
// InvalidCastException partway through, after earlier rows were added to the command but before
// anything executes.
foreach (msm_ECOLABForcing myITM in mymsm_ECOLABForcing)
{
// The record object itself is updated, so callers holding it see the alternative's AltID
// afterwards.
if (currentAltid != -1)
myITM.AltID = currentAltid;

// Invariant culture keeps the suffix as plain digits in any locale, so names such as @MUID0 and
// @MUID1 stay valid parameter names.
string index = i.ToString(CultureInfo.InvariantCulture);
// Opens the row. The third value is the constant 1 for active, matching the column order in
// insertInto.
body.Append("(@MUID" + index + ",@AltID" + index + ",1");
IDbDataParameter paramMUID = command.CreateParameter();
paramMUID.ParameterName = "@MUID" + index;
paramMUID.Value = myITM.MUID;
command.Parameters.Add(paramMUID);
IDbDataParameter paramAltID = command.CreateParameter();
paramAltID.ParameterName = "@AltID" + index;
paramAltID.Value = myITM.AltID;
command.Parameters.Add(paramAltID);
body.Append(",@ECOLABTemplateID" + index);
IDbDataParameter ECOLABTemplateID = command.CreateParameter();
ECOLABTemplateID.ParameterName = "@ECOLABTemplateID" + index;
ECOLABTemplateID.Value = myITM.ECOLABTemplateID;
command.Parameters.Add(ECOLABTemplateID);
				body.Append(",@ForcingID" + index);
				IDbDataParameter ForcingID = command.CreateParameter();
				ForcingID.ParameterName = "@ForcingID" + index;
				ForcingID.Value = myITM.ForcingID;
				command.Parameters.Add(ForcingID);
				body.Append(",@ID" + index);
				IDbDataParameter ID = command.CreateParameter();
				ID.ParameterName = "@ID" + index;
				ID.Value = myITM.ID;
				command.Parameters.Add(ID);
				body.Append(",@TSTypeNo" + index);
				IDbDataParameter TSTypeNo = command.CreateParameter();
				TSTypeNo.ParameterName = "@TSTypeNo" + index;
				TSTypeNo.Value = myITM.TSTypeNo;
				command.Parameters.Add(TSTypeNo);
				body.Append(",@Value" + index);
				IDbDataParameter Value = command.CreateParameter();
				Value.ParameterName = "@Value" + index;
				Value.Value = myITM.Value;
				command.Parameters.Add(Value);
				body.Append(",@TSFileName" + index);
				IDbDataParameter TSFileName = command.CreateParameter();
				TSFileName.ParameterName = "@TSFileName" + index;
				TSFileName.Value = myITM.TSFileName;
				command.Parameters.Add(TSFileName);
				body.Append(",@TSItemNo" + index);
				IDbDataParameter TSItemNo = command.CreateParameter();
				TSItemNo.ParameterName = "@TSItemNo" + index;
				TSItemNo.Value = myITM.TSItemNo;
				command.Parameters.Add(TSItemNo);
				body.Append(",@TSItemID" + index);
				IDbDataParameter TSItemID = command.CreateParameter();
				TSItemID.ParameterName = "@TSItemID" + index;
				TSItemID.Value = myITM.TSItemID;
				command.Parameters.Add(TSItemID);
				body.Append(",@Description" + index);
				IDbDataParameter Description = command.CreateParameter();
				Description.ParameterName = "@Description" + index;
				Description.Value = myITM.Description;
				command.Parameters.Add(Description);
				// Every row ends with a comma, including the last, which is trimmed after the
				// loop.
				body.Append("),");
				i++;
			}
			// Drops the final comma. For two records the text ends
			// ...(@MUID0,@AltID0,1,...,@Description0),(@MUID1,@AltID1,1,...,@Description1).
			body.Remove(body.Length - 1, 1);
			command.CommandText = body.ToString();
			// Executes before returning, so the returned command has already run, and its
			// parameters still hold this batch's values.
			command.ExecuteNonQuery();
return command;
}



        /// <summary>
        /// Inserts one record when copy mode is on or the record belongs to the current
        /// alternative. Otherwise it only calls SetValueOfAlternative for the record's MUID and
        /// AltID. The ref command lets a caller inserting many records build the statement once:
        /// pass null the first time and the same variable afterwards.
        /// </summary>
        public bool Insert(msm_ECOLABForcing mymsm_ECOLABForcing, ref IDbCommand command)
        {
            int currentAltId = _scenarioManager.GetCurrentAlternative("msm_ECOLABForcing").AltID;
            // Copy mode skips the alternative check, so records of any AltID are inserted as they
            // are.
            if (this._dbCopyMode || currentAltId == mymsm_ECOLABForcing.AltID)
            {
                // Only a null command is replaced. A non-null one must come from this table's
                // CreateCommand, since the lookups below use its parameter names.
                if (command == null)
                {
                    command = CreateCommand(mymsm_ECOLABForcing);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_ECOLABForcing.MUID;   
((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_ECOLABForcing.AltID;   
((IDataParameter)command.Parameters["@ECOLABTemplateID"]).Value = mymsm_ECOLABForcing.ECOLABTemplateID;   
((IDataParameter)command.Parameters["@ForcingID"]).Value = mymsm_ECOLABForcing.ForcingID;   
((IDataParameter)command.Parameters["@ID"]).Value = mymsm_ECOLABForcing.ID;   
((IDataParameter)command.Parameters["@TSTypeNo"]).Value = mymsm_ECOLABForcing.TSTypeNo;   
((IDataParameter)command.Parameters["@Value"]).Value = mymsm_ECOLABForcing.Value;   
((IDataParameter)command.Parameters["@TSFileName"]).Value = mymsm_ECOLABForcing.TSFileName;   
((IDataParameter)command.Parameters["@TSItemNo"]).Value = mymsm_ECOLABForcing.TSItemNo;   
((IDataParameter)command.Parameters["@TSItemID"]).Value = mymsm_ECOLABForcing.TSItemID;   
((IDataParameter)command.Parameters["@Description"]).Value = mymsm_ECOLABForcing.Description;   
                // Runs once per call with the values just assigned, and the command is kept for
                // the next call to overwrite.
                command.ExecuteNonQuery();
            }
            else
            {
                // Records of another alternative are not inserted. Instead, the table name, MUID,
                // the column name Active, the value 1 and the record's AltID go to
                // SetValueOfAlternative.
                SetValueOfAlternative("msm_ECOLABForcing", mymsm_ECOLABForcing.MUID, "Active", 1, mymsm_ECOLABForcing.AltID, null);
            }
            // Both branches end here, so the result is always true and gives no sign of which path
            // ran.
            return true;
        }
#endregion

#region msm_ECOLABCoeff Command and insert methods
/// <summary>
/// Uses the same single-row pattern as the msm_ECOLABForcing builder, for msm_ECOLABCoeff's
/// columns, and Insert fills the parameters by name.
/// </summary>
public IDbCommand CreateCommand(msm_ECOLABCoeff mymsm_ECOLABCoeff)
{
IDbCommand command = DbConnection.CreateCommand();
// Placeholders follow the column order, with active fixed at 1. A column change needs the SQL, the
// parameter below and Insert's assignment kept in step.
command.CommandText = string.Format(@"INSERT INTO msm_ECOLABCoeff (muid,altid,active,ecolabtemplateid,id,coeffid,value,description) VALUES (@MUID,@AltID,1,@ECOLABTemplateID,@ID,@CoeffID,@Value,@Description);", GetGeomFromWKBFunction(), SRID, "geometry");
IDbDataParameter param = command.CreateParameter();
param.ParameterName = "@MUID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@AltID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ECOLABTemplateID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@CoeffID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@Value";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@Description";
command.Parameters.Add(param);
return command;
}

/// <summary>
/// Batch insert for msm_ECOLABCoeff that works like the msm_ECOLABForcing version: null on an empty
/// batch, one indexed parameter set per row, and immediate execution.
/// </summary>
public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_ECOLABCoeff, msm_ECOLABCoeff first)
{
if (!mymsm_ECOLABCoeff.Any()) 
	return null;
IDbCommand command = DbConnection.CreateCommand();
StringBuilder body = new StringBuilder();
int currentAltid = -1;
// The alternative's AltID is looked up once and then overwrites the AltID of each record in the
// batch when it is not -1.
currentAltid = this._scenarioManager.GetCurrentAlternative("msm_ECOLABCoeff").AltID;
string insertInto = @"INSERT INTO msm_ECOLABCoeff (muid,altid,active,ecolabtemplateid,id,coeffid,value,description";
body.Append(insertInto);
body.Append(") VALUES ");
int i = 0;
// Every item must be an msm_ECOLABCoeff, or the loop's cast throws before the statement runs.
foreach (msm_ECOLABCoeff myITM in mymsm_ECOLABCoeff)
{
if (currentAltid != -1)
myITM.AltID = currentAltid;

// The row index suffix keeps names unique across rows; for example, row 3 binds @CoeffID3.
string index = i.ToString(CultureInfo.InvariantCulture);
body.Append("(@MUID" + index + ",@AltID" + index + ",1");
IDbDataParameter paramMUID = command.CreateParameter();
paramMUID.ParameterName = "@MUID" + index;
paramMUID.Value = myITM.MUID;
command.Parameters.Add(paramMUID);
IDbDataParameter paramAltID = command.CreateParameter();
paramAltID.ParameterName = "@AltID" + index;
paramAltID.Value = myITM.AltID;
command.Parameters.Add(paramAltID);
body.Append(",@ECOLABTemplateID" + index);
IDbDataParameter ECOLABTemplateID = command.CreateParameter();
ECOLABTemplateID.ParameterName = "@ECOLABTemplateID" + index;
ECOLABTemplateID.Value = myITM.ECOLABTemplateID;
command.Parameters.Add(ECOLABTemplateID);
				body.Append(",@ID" + index);
				IDbDataParameter ID = command.CreateParameter();
				ID.ParameterName = "@ID" + index;
				ID.Value = myITM.ID;
				command.Parameters.Add(ID);
				body.Append(",@CoeffID" + index);
				IDbDataParameter CoeffID = command.CreateParameter();
				CoeffID.ParameterName = "@CoeffID" + index;
				CoeffID.Value = myITM.CoeffID;
				command.Parameters.Add(CoeffID);
				body.Append(",@Value" + index);
				IDbDataParameter Value = command.CreateParameter();
				Value.ParameterName = "@Value" + index;
				Value.Value = myITM.Value;
				command.Parameters.Add(Value);
				body.Append(",@Description" + index);
				IDbDataParameter Description = command.CreateParameter();
				Description.ParameterName = "@Description" + index;
				Description.Value = myITM.Description;
				command.Parameters.Add(Description);
				body.Append("),");
				i++;
			}
			// Removes the comma left after the last row's closing parenthesis.
			body.Remove(body.Length - 1, 1);
			command.CommandText = body.ToString();
			command.ExecuteNonQuery();
return command;
}



        /// <summary>
        /// Single-record insert for msm_ECOLABCoeff with the same rules as the forcing version:
        /// reuse of the ref command, the alternative check and the always-true result.
        /// </summary>
        public bool Insert(msm_ECOLABCoeff mymsm_ECOLABCoeff, ref IDbCommand command)
        {
            int currentAltId = _scenarioManager.GetCurrentAlternative("msm_ECOLABCoeff").AltID;
            if (this._dbCopyMode || currentAltId == mymsm_ECOLABCoeff.AltID)
            {
                if (command == null)
                {
                    // Built once on the first call. Later calls reuse it and only refresh the
                    // parameter values.
                    command = CreateCommand(mymsm_ECOLABCoeff);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_ECOLABCoeff.MUID;   
((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_ECOLABCoeff.AltID;   
((IDataParameter)command.Parameters["@ECOLABTemplateID"]).Value = mymsm_ECOLABCoeff.ECOLABTemplateID;   
((IDataParameter)command.Parameters["@ID"]).Value = mymsm_ECOLABCoeff.ID;   
((IDataParameter)command.Parameters["@CoeffID"]).Value = mymsm_ECOLABCoeff.CoeffID;   
((IDataParameter)command.Parameters["@Value"]).Value = mymsm_ECOLABCoeff.Value;   
((IDataParameter)command.Parameters["@Description"]).Value = mymsm_ECOLABCoeff.Description;   
                command.ExecuteNonQuery();
            }
            else
            {
                // Outside copy mode, a record of a different alternative goes to
                // SetValueOfAlternative with Active set to 1 instead of being inserted.
                SetValueOfAlternative("msm_ECOLABCoeff", mymsm_ECOLABCoeff.MUID, "Active", 1, mymsm_ECOLABCoeff.AltID, null);
            }
            return true;
        }
#endregion

#region m_StatusCode Command and insert methods
/// <summary>
/// Single-row INSERT builder for m_StatusCode. Its three data columns follow muid, altid and the
/// fixed active value.
/// </summary>
public IDbCommand CreateCommand(m_StatusCode mym_StatusCode)
{
IDbCommand command = DbConnection.CreateCommand();
// Placeholder order mirrors the column order, so reordering one list without the other would put
// values in the wrong columns.
command.CommandText = string.Format(@"INSERT INTO m_StatusCode (muid,altid,active,statuscodetypeno,statuscodeno,statuscodename) VALUES (@MUID,@AltID,1,@StatusCodeTypeNo,@StatusCodeNo,@StatusCodeName);", GetGeomFromWKBFunction(), SRID, "geometry");
IDbDataParameter param = command.CreateParameter();
param.ParameterName = "@MUID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@AltID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@StatusCodeTypeNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@StatusCodeNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@StatusCodeName";
command.Parameters.Add(param);
return command;
}

/// <summary>
/// Batch insert for m_StatusCode with the same structure as the other MultiInsert overloads, so it
/// also returns null for an empty batch and executes immediately.
/// </summary>
public IDbCommand MultiInsert(IEnumerable<IMUData> mym_StatusCode, m_StatusCode first)
{
if (!mym_StatusCode.Any()) 
	return null;
IDbCommand command = DbConnection.CreateCommand();
StringBuilder body = new StringBuilder();
int currentAltid = -1;
currentAltid = this._scenarioManager.GetCurrentAlternative("m_StatusCode").AltID;
string insertInto = @"INSERT INTO m_StatusCode (muid,altid,active,statuscodetypeno,statuscodeno,statuscodename";
body.Append(insertInto);
body.Append(") VALUES ");
int i = 0;
// The cast to m_StatusCode happens per item, and a mixed-type batch throws before the statement
// runs.
foreach (m_StatusCode myITM in mym_StatusCode)
{
// Each record's AltID becomes the current alternative's AltID unless that is -1.
if (currentAltid != -1)
myITM.AltID = currentAltid;

string index = i.ToString(CultureInfo.InvariantCulture);
body.Append("(@MUID" + index + ",@AltID" + index + ",1");
IDbDataParameter paramMUID = command.CreateParameter();
paramMUID.ParameterName = "@MUID" + index;
paramMUID.Value = myITM.MUID;
command.Parameters.Add(paramMUID);
IDbDataParameter paramAltID = command.CreateParameter();
paramAltID.ParameterName = "@AltID" + index;
paramAltID.Value = myITM.AltID;
command.Parameters.Add(paramAltID);
				body.Append(",@StatusCodeTypeNo" + index);
				IDbDataParameter StatusCodeTypeNo = command.CreateParameter();
				StatusCodeTypeNo.ParameterName = "@StatusCodeTypeNo" + index;
				StatusCodeTypeNo.Value = myITM.StatusCodeTypeNo;
				command.Parameters.Add(StatusCodeTypeNo);
				body.Append(",@StatusCodeNo" + index);
				IDbDataParameter StatusCodeNo = command.CreateParameter();
				StatusCodeNo.ParameterName = "@StatusCodeNo" + index;
				StatusCodeNo.Value = myITM.StatusCodeNo;
				command.Parameters.Add(StatusCodeNo);
				body.Append(",@StatusCodeName" + index);
				IDbDataParameter StatusCodeName = command.CreateParameter();
				StatusCodeName.ParameterName = "@StatusCodeName" + index;
				StatusCodeName.Value = myITM.StatusCodeName;
				command.Parameters.Add(StatusCodeName);
				body.Append("),");
				i++;
			}
			// Trims the trailing comma. With one record, the statement ends in
			// (@MUID0,@AltID0,1,@StatusCodeTypeNo0,@StatusCodeNo0,@StatusCodeName0).
			body.Remove(body.Length - 1, 1);
			command.CommandText = body.ToString();
			command.ExecuteNonQuery();
return command;
}



        /// <summary>
        /// Inserts one m_StatusCode record through the reusable ref command when copy mode is on or
        /// the record is in the current alternative.
        /// </summary>
        public bool Insert(m_StatusCode mym_StatusCode, ref IDbCommand command)
        {
            int currentAltId = _scenarioManager.GetCurrentAlternative("m_StatusCode").AltID;
            if (this._dbCopyMode || currentAltId == mym_StatusCode.AltID)
            {
                if (command == null)
                {
                    command = CreateCommand(mym_StatusCode);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = mym_StatusCode.MUID;   
((IDataParameter)command.Parameters["@AltID"]).Value = mym_StatusCode.AltID;   
((IDataParameter)command.Parameters["@StatusCodeTypeNo"]).Value = mym_StatusCode.StatusCodeTypeNo;   
((IDataParameter)command.Parameters["@StatusCodeNo"]).Value = mym_StatusCode.StatusCodeNo;   
((IDataParameter)command.Parameters["@StatusCodeName"]).Value = mym_StatusCode.StatusCodeName;   
                // Executes with this record's values only, because every parameter was reassigned
                // just above.
                command.ExecuteNonQuery();
            }
            else
            {
                // A record from another alternative is handed to SetValueOfAlternative with Active
                // and 1 instead of being inserted.
                SetValueOfAlternative("m_StatusCode", mym_StatusCode.MUID, "Active", 1, mym_StatusCode.AltID, null);
            }
            return true;
        }
#endregion

#region msm_2DOverland Command and insert methods
/// <summary>
/// Builds the single-row INSERT for msm_2DOverland with one empty parameter per bound column. The
/// values must be assigned by the caller before execution.
/// </summary>
public IDbCommand CreateCommand(msm_2DOverland mymsm_2DOverland)
{
IDbCommand command = DbConnection.CreateCommand();
// The long column list and placeholder list correspond position by position, with active fixed at
// 1. Adding or removing a column means editing both lists and the parameter block below in the
// same order.
command.CommandText = string.Format(@"INSERT INTO msm_2DOverland (muid,altid,active,model2dselection,cellratio,fillmissingvalue,maxsearchradius,model2darea,modelarealayername,llx,lly,urx,ury,landvalue,hdemspecifiedvalue,dryingdepth,floodingdepth,bedresistance,constantmanning,eddyviscosity,eddyvalue,eddyformulation,raininclude,timeseriesfile,defaultcouplingarea,squareareacell,all2dradius,autoaligncells,demrastername,grounditemname,bedresistancerastername,manningnoitemname,modelcellsize,selectraster,specifiedvalue,grounditemunit,manningunit,brapplyno,brspatiallytypeno,broutside,wlconstant,wlapplyno,wlspatiallytypeno,wloutside,wllayername,wlitemname,wlitemunit,wlconstantspatiallyno,boundarywidth,boundaryindentation) VALUES (@MUID,@AltID,1,@Model2DSelection,@CellRatio,@FillMissingValue,@MaxSearchRadius,@Model2DArea,@ModelAreaLayerName,@LLX,@LLY,@URX,@URY,@LandValue,@HDEMSpecifiedValue,@DryingDepth,@FloodingDepth,@BedResistance,@ConstantManning,@EddyViscosity,@EddyValue,@EddyFormulation,@RainInclude,@TimeSeriesFile,@DefaultCouplingArea,@SquareAreaCell,@All2DRadius,@AutoAlignCells,@DemRasterName,@GroundItemName,@BedResistanceRasterName,@ManningNOItemName,@ModelCellSize,@SelectRaster,@SpecifiedValue,@GroundItemUnit,@ManningUnit,@BRApplyNo,@BRSpatiallyTypeNo,@BROutside,@WLConstant,@WLApplyNo,@WLSpatiallyTypeNo,@WLOutside,@WLLayerName,@WLItemName,@WLItemUnit,@WLConstantSpatiallyNo,@BoundaryWidth,@BoundaryIndentation);", GetGeomFromWKBFunction(), SRID, "geometry");
// Adding parameters in placeholder order keeps the command usable whether the provider matches
// parameters by name or by position.
IDbDataParameter param = command.CreateParameter();
param.ParameterName = "@MUID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@AltID";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@Model2DSelection";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@CellRatio";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@FillMissingValue";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@MaxSearchRadius";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@Model2DArea";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ModelAreaLayerName";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@LLX";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@LLY";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@URX";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@URY";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@LandValue";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@HDEMSpecifiedValue";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@DryingDepth";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@FloodingDepth";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@BedResistance";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ConstantManning";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@EddyViscosity";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@EddyValue";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@EddyFormulation";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@RainInclude";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@TimeSeriesFile";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@DefaultCouplingArea";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@SquareAreaCell";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@All2DRadius";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@AutoAlignCells";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@DemRasterName";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@GroundItemName";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@BedResistanceRasterName";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ManningNOItemName";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ModelCellSize";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@SelectRaster";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@SpecifiedValue";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@GroundItemUnit";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@ManningUnit";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@BRApplyNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@BRSpatiallyTypeNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@BROutside";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@WLConstant";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@WLApplyNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@WLSpatiallyTypeNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@WLOutside";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@WLLayerName";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@WLItemName";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@WLItemUnit";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@WLConstantSpatiallyNo";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@BoundaryWidth";
command.Parameters.Add(param);
param = command.CreateParameter();
param.ParameterName = "@BoundaryIndentation";
command.Parameters.Add(param);
// The caller receives the command with every parameter still empty.
return command;
}
}
#endregion

#endregion
}
