/*
 * Writes msm_OnGrade, msm_OnGradeD, msm_CurbInlet and msm_Pump records into their tables through
 * parameterized INSERT statements that take the scenario alternatives into account. There are two
 * paths. MultiInsert builds one multi-row statement with parameter names suffixed by row index and
 * runs it straight away. Insert handles one record at a time, reusing a command the caller passes
 * by ref; a CreateCommand overload creates that command on first use and declares its parameters
 * without values. MultiInsert stamps the table's current AltID onto each record, while Insert
 * inserts only when the AltID matches or copy mode is on, and otherwise activates the MUID through
 * SetValueOfAlternative.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
  public abstract partial class BaseDataSource : IDataSource
  {
    /// <summary>
    /// Inserts every record with one statement and executes it at once. Each element must be an
    /// msm_OnGrade, because the foreach casts each item and throws InvalidCastException for any
    /// other type. An empty sequence returns null without creating a command. Otherwise the
    /// executed command is returned undisposed, so the caller owns it.
    /// </summary>
    public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_OnGrade, msm_OnGrade first)
    {
        // Any() enumerates the sequence once here and again in the foreach, so a lazily built
        // sequence is evaluated twice.
        if (!mymsm_OnGrade.Any())
            return null;
        IDbCommand command = DbConnection.CreateCommand();
        var sql = new StringBuilder();

        // get the current alternative for the table
        int UseAltID = -1;
        // This AltID decides whether the loop rewrites each record's AltID. A value of -1 leaves
        // every record's own AltID in place.
        UseAltID = _scenarioManager.GetCurrentAlternative("msm_OnGrade").AltID;
        // The column list is muid, altid, active. In each row tuple, active gets the literal 1
        // rather than a parameter.
        string prefix = @"INSERT INTO msm_OnGrade (muid,altid,active";
        sql.Append(prefix);
        sql.Append(") VALUES ");

        // n numbers the rows so each row gets its own parameter names. For two records the VALUES
        // part becomes (@MUID0,@AltID0,1),(@MUID1,@AltID1,1) once the last comma is removed.
        int n = 0;
        foreach (msm_OnGrade myrec in mymsm_OnGrade)
        {
            // if there is a current alternative then set the alt ID explicitly
            if (UseAltID != -1)
            {
                // This assigns to the caller's record object, so the record keeps the changed
                // AltID after the call. It is also the value bound to @AltID below.
                myrec.AltID = UseAltID;
            }
            // Invariant culture keeps the suffix as plain digits whatever the thread's culture is.
            // That way the names in the SQL text match the names in the parameter collection.
            string nStr = n.ToString(CultureInfo.InvariantCulture);
            sql.Append("(@MUID" + nStr + ",@AltID" + nStr + ",1");
            IDbDataParameter p = command.CreateParameter();
            p.ParameterName = "@MUID" + nStr; p.Value = myrec.MUID; command.Parameters.Add(p);
            p = command.CreateParameter();
            p.ParameterName = "@AltID" + nStr; p.Value = myrec.AltID; command.Parameters.Add(p);
            sql.Append("),");
            n++;
        }
        // Drops the trailing comma left by the last row tuple. The empty case returned earlier, so
        // at least one tuple and its comma exist here.
        sql.Remove(sql.Length - 1, 1);
        command.CommandText = sql.ToString();
        // The whole batch runs as one statement, so a failure in any row surfaces as an exception
        // from this call.
        command.ExecuteNonQuery();
        return command;
    }
/// <summary>
/// Inserts one record using a command the caller keeps between calls. Repeated calls reuse one
/// statement and only change the parameter values. The method returns true on both branches.
/// </summary>
public bool Insert(msm_OnGrade mymsm_OnGrade, ref IDbCommand command)
{
    // Find the current alternative ID.
    int currentAltID = _scenarioManager.GetCurrentAlternative("msm_OnGrade").AltID;

    // A row is inserted directly in copy mode, or when the record already belongs to the current
    // alternative. The record's AltID is written as it is, whereas MultiInsert overwrites it.
    if (_dbCopyMode || currentAltID == mymsm_OnGrade.AltID)
    {
    	// The command is created only on first use. Because it is passed by ref, the caller
    	// receives it and passes it back on the next call. A command that is passed in must carry
    	// the parameter names looked up below.
    	if (command == null) { command = this.CreateCommand(mymsm_OnGrade); }

        // Set parameters
        ((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_OnGrade.MUID;
        ((IDataParameter) command.Parameters["@AltID"]).Value = mymsm_OnGrade.AltID;
        command.ExecuteNonQuery();
    }
    else
    {
        // For a record in a different alternative, no row is inserted. Instead, the MUID's Active
        // value is set to 1 within that record's alternative.
        SetValueOfAlternative("msm_OnGrade", mymsm_OnGrade.MUID, @"Active", 1, mymsm_OnGrade.AltID, null);
    }
    return true;
}
/// <summary>
/// Builds the reusable single-row insert for msm_OnGradeD, with parameters that have no values yet.
/// The Insert overload for this type fills the values before each execution.
/// </summary>
public IDbCommand CreateCommand(msm_OnGradeD mymsm_OnGradeD)
{
  IDbCommand command = DbConnection.CreateCommand();
  command.CommandText = string.Format("INSERT INTO msm_OnGradeD (muid,altid,active,captureid,sqn,slope,qqrelationid) VALUES (@MUID,@AltID,1,@CaptureID,@Sqn,@Slope,@QQRelationID);",
    GetGeomFromWKBFunction(), SRID, @"geometry");
  // Parameters are added in column order. Their names must match the lookups in Insert, so
  // renaming or dropping one breaks that lookup.
  IDbDataParameter p = command.CreateParameter();
p.ParameterName = "@MUID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@AltID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@CaptureID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Sqn";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Slope";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@QQRelationID";
command.Parameters.Add(p);
  return command;
}public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_OnGradeD, msm_OnGradeD first)
{
    if (!mymsm_OnGradeD.Any())
        return null;
    IDbCommand command = DbConnection.CreateCommand();
    var sql = new StringBuilder();

    // get the current alternative for the table
    int UseAltID = -1;
    UseAltID = _scenarioManager.GetCurrentAlternative("msm_OnGradeD").AltID;
    string prefix = @"INSERT INTO msm_OnGradeD (muid,altid,active,captureid,sqn,slope,qqrelationid";
    sql.Append(prefix);
    sql.Append(") VALUES ");

    int n = 0;
    // The cast to msm_OnGradeD happens per element, so any other IMUData type in the sequence
    // throws InvalidCastException before the statement runs.
    foreach (msm_OnGradeD myrec in mymsm_OnGradeD)
    {
        // if there is a current alternative then set the alt ID explicitly
        if (UseAltID != -1)
        {
            myrec.AltID = UseAltID;
        }
        string nStr = n.ToString(CultureInfo.InvariantCulture);
        // Each tuple opens with MUID, AltID and the literal active flag, and the remaining
        // placeholders follow in the prefix's column order. For row 1 the finished tuple is
        // (@MUID1,@AltID1,1,@CaptureID1,@Sqn1,@Slope1,@QQRelationID1).
        sql.Append("(@MUID" + nStr + ",@AltID" + nStr + ",1");
        IDbDataParameter p = command.CreateParameter();
        p.ParameterName = "@MUID" + nStr; p.Value = myrec.MUID; command.Parameters.Add(p);
        p = command.CreateParameter();
        p.ParameterName = "@AltID" + nStr; p.Value = myrec.AltID; command.Parameters.Add(p);
        sql.Append(",@CaptureID" + nStr); p = command.CreateParameter();
        p.ParameterName = "@CaptureID" + nStr; p.Value = myrec.CaptureID; command.Parameters.Add(p);
        sql.Append(",@Sqn" + nStr); p = command.CreateParameter();
        p.ParameterName = "@Sqn" + nStr; p.Value = myrec.Sqn; command.Parameters.Add(p);
        sql.Append(",@Slope" + nStr); p = command.CreateParameter();
        p.ParameterName = "@Slope" + nStr; p.Value = myrec.Slope; command.Parameters.Add(p);
        sql.Append(",@QQRelationID" + nStr); p = command.CreateParameter();
        p.ParameterName = "@QQRelationID" + nStr; p.Value = myrec.QQRelationID; command.Parameters.Add(p);
        sql.Append("),");
        n++;
    }
    sql.Remove(sql.Length - 1, 1);
    command.CommandText = sql.ToString();
    command.ExecuteNonQuery();
    return command;
}
/// <summary>
/// Follows the same flow as the msm_OnGrade Insert, setting all six parameters declared by
/// CreateCommand(msm_OnGradeD) before executing.
/// </summary>
public bool Insert(msm_OnGradeD mymsm_OnGradeD, ref IDbCommand command)
{
    // Find the current alternative ID.
    int currentAltID = _scenarioManager.GetCurrentAlternative("msm_OnGradeD").AltID;

    if (_dbCopyMode || currentAltID == mymsm_OnGradeD.AltID)
    {
    	if (command == null) { command = this.CreateCommand(mymsm_OnGradeD); }

        // Set parameters
        ((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_OnGradeD.MUID;
        ((IDataParameter) command.Parameters["@AltID"]).Value = mymsm_OnGradeD.AltID;
        ((IDataParameter) command.Parameters["@CaptureID"]).Value = mymsm_OnGradeD.CaptureID;
        ((IDataParameter) command.Parameters["@Sqn"]).Value = mymsm_OnGradeD.Sqn;
        ((IDataParameter) command.Parameters["@Slope"]).Value = mymsm_OnGradeD.Slope;
        ((IDataParameter) command.Parameters["@QQRelationID"]).Value = mymsm_OnGradeD.QQRelationID;
        command.ExecuteNonQuery();
    }
    else
    {
        // An off-alternative record passes only its MUID and AltID here. CaptureID, Sqn, Slope and
        // QQRelationID are not written on this branch.
        SetValueOfAlternative("msm_OnGradeD", mymsm_OnGradeD.MUID, @"Active", 1, mymsm_OnGradeD.AltID, null);
    }
    return true;
}
public IDbCommand CreateCommand(msm_CurbInlet mymsm_CurbInlet)
{
  IDbCommand command = DbConnection.CreateCommand();
  command.CommandText = string.Format("INSERT INTO msm_CurbInlet (muid,altid,active,_fromnodeid,_tonodeid,typeno,freeboard,invertlevel,invertlevel_c,captureid,dqrelationid,noofcurbinlets,slopeno,slope,blockageno,blockage,oriwidth,oriheight,nettypeno,element_s,assetname,datasource,description,{2}) VALUES (@MUID,@AltID,1,@_FromNodeID,@_ToNodeID,@TypeNo,@Freeboard,@InvertLevel,@InvertLevel_c,@CaptureID,@DQrelationID,@NoOfCurbInlets,@SlopeNo,@Slope,@BlockageNo,@Blockage,@OriWidth,@OriHeight,@NetTypeNo,@Element_S,@AssetName,@DataSource,@Description, {0}(@wkb, {1}));",
    GetGeomFromWKBFunction(), SRID, @"geometry");
  // Declares 23 parameters, one per VALUES placeholder. @wkb carries the record's geometry as
  // well-known binary, which the database function converts.
  IDbDataParameter p = command.CreateParameter();
p.ParameterName = "@MUID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@AltID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@_FromNodeID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@_ToNodeID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@TypeNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Freeboard";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@InvertLevel";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@InvertLevel_c";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@CaptureID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@DQrelationID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@NoOfCurbInlets";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@SlopeNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Slope";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@BlockageNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Blockage";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@OriWidth";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@OriHeight";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@NetTypeNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Element_S";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@AssetName";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@DataSource";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Description";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@wkb";
command.Parameters.Add(p);
  return command;
}   
public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_CurbInlet, msm_CurbInlet first)
{
    if (!mymsm_CurbInlet.Any())
        return null;
    IDbCommand command = DbConnection.CreateCommand();
    // The geometry column is appended after description. It lines up with the geometry expression
    // that closes each row tuple.
    string geometryName = "geometry";
    var sql = new StringBuilder();

    // get the current alternative for the table
    int UseAltID = -1;
    UseAltID = _scenarioManager.GetCurrentAlternative("msm_CurbInlet").AltID;
    string prefix = @"INSERT INTO msm_CurbInlet (muid,altid,active,_fromnodeid,_tonodeid,typeno,freeboard,invertlevel,invertlevel_c,captureid,dqrelationid,noofcurbinlets,slopeno,slope,blockageno,blockage,oriwidth,oriheight,nettypeno,element_s,assetname,datasource,description";
    sql.Append(prefix);
    sql.Append("," + geometryName + ") VALUES ");

    int n = 0;
    foreach (msm_CurbInlet myrec in mymsm_CurbInlet)
    {
        // if there is a current alternative then set the alt ID explicitly
        if (UseAltID != -1)
        {
            myrec.AltID = UseAltID;
        }
        // Every parameter name for this row ends in the same index, for example @_FromNodeID0 and
        // @wkb0 for the first record.
        string nStr = n.ToString(CultureInfo.InvariantCulture);
        sql.Append("(@MUID" + nStr + ",@AltID" + nStr + ",1");
        IDbDataParameter p = command.CreateParameter();
        p.ParameterName = "@MUID" + nStr; p.Value = myrec.MUID; command.Parameters.Add(p);
        p = command.CreateParameter();
        p.ParameterName = "@AltID" + nStr; p.Value = myrec.AltID; command.Parameters.Add(p);
        sql.Append(",@_FromNodeID" + nStr); p = command.CreateParameter();
        p.ParameterName = "@_FromNodeID" + nStr; p.Value = myrec._FromNodeID; command.Parameters.Add(p);
        sql.Append(",@_ToNodeID" + nStr); p = command.CreateParameter();
        p.ParameterName = "@_ToNodeID" + nStr; p.Value = myrec._ToNodeID; command.Parameters.Add(p);
        sql.Append(",@TypeNo" + nStr); p = command.CreateParameter();
        p.ParameterName = "@TypeNo" + nStr; p.Value = myrec.TypeNo; command.Parameters.Add(p);
        sql.Append(",@Freeboard" + nStr); p = command.CreateParameter();
        p.ParameterName = "@Freeboard" + nStr; p.Value = myrec.Freeboard; command.Parameters.Add(p);
        sql.Append(",@InvertLevel" + nStr); p = command.CreateParameter();
        p.ParameterName = "@InvertLevel" + nStr; p.Value = myrec.InvertLevel; command.Parameters.Add(p);
        sql.Append(",@InvertLevel_c" + nStr); p = command.CreateParameter();
        p.ParameterName = "@InvertLevel_c" + nStr; p.Value = myrec.InvertLevel_c; command.Parameters.Add(p);
        sql.Append(",@CaptureID" + nStr); p = command.CreateParameter();
        p.ParameterName = "@CaptureID" + nStr; p.Value = myrec.CaptureID; command.Parameters.Add(p);
        sql.Append(",@DQrelationID" + nStr); p = command.CreateParameter();
        p.ParameterName = "@DQrelationID" + nStr; p.Value = myrec.DQrelationID; command.Parameters.Add(p);
        sql.Append(",@NoOfCurbInlets" + nStr); p = command.CreateParameter();
        p.ParameterName = "@NoOfCurbInlets" + nStr; p.Value = myrec.NoOfCurbInlets; command.Parameters.Add(p);
        sql.Append(",@SlopeNo" + nStr); p = command.CreateParameter();
        p.ParameterName = "@SlopeNo" + nStr; p.Value = myrec.SlopeNo; command.Parameters.Add(p);
        sql.Append(",@Slope" + nStr); p = command.CreateParameter();
        p.ParameterName = "@Slope" + nStr; p.Value = myrec.Slope; command.Parameters.Add(p);
        sql.Append(",@BlockageNo" + nStr); p = command.CreateParameter();
        p.ParameterName = "@BlockageNo" + nStr; p.Value = myrec.BlockageNo; command.Parameters.Add(p);
        sql.Append(",@Blockage" + nStr); p = command.CreateParameter();
        p.ParameterName = "@Blockage" + nStr; p.Value = myrec.Blockage; command.Parameters.Add(p);
        sql.Append(",@OriWidth" + nStr); p = command.CreateParameter();
        p.ParameterName = "@OriWidth" + nStr; p.Value = myrec.OriWidth; command.Parameters.Add(p);
        sql.Append(",@OriHeight" + nStr); p = command.CreateParameter();
        p.ParameterName = "@OriHeight" + nStr; p.Value = myrec.OriHeight; command.Parameters.Add(p);
        sql.Append(",@NetTypeNo" + nStr); p = command.CreateParameter();
        p.ParameterName = "@NetTypeNo" + nStr; p.Value = myrec.NetTypeNo; command.Parameters.Add(p);
        sql.Append(",@Element_S" + nStr); p = command.CreateParameter();
        p.ParameterName = "@Element_S" + nStr; p.Value = myrec.Element_S; command.Parameters.Add(p);
        sql.Append(",@AssetName" + nStr); p = command.CreateParameter();
        p.ParameterName = "@AssetName" + nStr; p.Value = myrec.AssetName; command.Parameters.Add(p);
        sql.Append(",@DataSource" + nStr); p = command.CreateParameter();
        p.ParameterName = "@DataSource" + nStr; p.Value = myrec.DataSource; command.Parameters.Add(p);
        sql.Append(",@Description" + nStr); p = command.CreateParameter();
        p.ParameterName = "@Description" + nStr; p.Value = myrec.Description; command.Parameters.Add(p);
        // No placeholder is appended for @wkb here, because the formatted text on the next line
        // adds it inside the function call.
        p = command.CreateParameter();
        p.ParameterName = "@wkb" + nStr; p.Value = myrec.GeometryWKB; command.Parameters.Add(p);
        // One string closes the function call and the row tuple and adds the separating comma. For
        // row 0 it adds a comma, the function name, (@wkb0, the SRID, two closing parentheses and
        // a comma.
        sql.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), nStr, SRID));
        n++;
    }
    // Strips the comma after the final tuple, which was written by the geometry format above.
    sql.Remove(sql.Length - 1, 1);
    command.CommandText = sql.ToString();
    command.ExecuteNonQuery();
    return command;
}
public bool Insert(msm_CurbInlet mymsm_CurbInlet, ref IDbCommand command)
{
    // Find the current alternative ID.
    int currentAltID = _scenarioManager.GetCurrentAlternative("msm_CurbInlet").AltID;

    if (_dbCopyMode || currentAltID == mymsm_CurbInlet.AltID)
    {
    	// The command text gets the function name and SRID when it is created. A command reused
    	// across calls keeps those values even if they change later.
    	if (command == null) { command = this.CreateCommand(mymsm_CurbInlet); }

        // Set parameters
        ((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_CurbInlet.MUID;
        ((IDataParameter) command.Parameters["@AltID"]).Value = mymsm_CurbInlet.AltID;
        ((IDataParameter) command.Parameters["@_FromNodeID"]).Value = mymsm_CurbInlet._FromNodeID;
        ((IDataParameter) command.Parameters["@_ToNodeID"]).Value = mymsm_CurbInlet._ToNodeID;
        ((IDataParameter) command.Parameters["@TypeNo"]).Value = mymsm_CurbInlet.TypeNo;
        ((IDataParameter) command.Parameters["@Freeboard"]).Value = mymsm_CurbInlet.Freeboard;
        ((IDataParameter) command.Parameters["@InvertLevel"]).Value = mymsm_CurbInlet.InvertLevel;
        ((IDataParameter) command.Parameters["@InvertLevel_c"]).Value = mymsm_CurbInlet.InvertLevel_c;
        ((IDataParameter) command.Parameters["@CaptureID"]).Value = mymsm_CurbInlet.CaptureID;
        ((IDataParameter) command.Parameters["@DQrelationID"]).Value = mymsm_CurbInlet.DQrelationID;
        ((IDataParameter) command.Parameters["@NoOfCurbInlets"]).Value = mymsm_CurbInlet.NoOfCurbInlets;
        ((IDataParameter) command.Parameters["@SlopeNo"]).Value = mymsm_CurbInlet.SlopeNo;
        ((IDataParameter) command.Parameters["@Slope"]).Value = mymsm_CurbInlet.Slope;
        ((IDataParameter) command.Parameters["@BlockageNo"]).Value = mymsm_CurbInlet.BlockageNo;
        ((IDataParameter) command.Parameters["@Blockage"]).Value = mymsm_CurbInlet.Blockage;
        ((IDataParameter) command.Parameters["@OriWidth"]).Value = mymsm_CurbInlet.OriWidth;
        ((IDataParameter) command.Parameters["@OriHeight"]).Value = mymsm_CurbInlet.OriHeight;
        ((IDataParameter) command.Parameters["@NetTypeNo"]).Value = mymsm_CurbInlet.NetTypeNo;
        ((IDataParameter) command.Parameters["@Element_S"]).Value = mymsm_CurbInlet.Element_S;
        ((IDataParameter) command.Parameters["@AssetName"]).Value = mymsm_CurbInlet.AssetName;
        ((IDataParameter) command.Parameters["@DataSource"]).Value = mymsm_CurbInlet.DataSource;
        ((IDataParameter) command.Parameters["@Description"]).Value = mymsm_CurbInlet.Description;
        ((IDataParameter) command.Parameters["@wkb"]).Value = mymsm_CurbInlet.GeometryWKB;
        command.ExecuteNonQuery();
    }
    else
    {
        // Only the Active flag is set for an off-alternative curb inlet. Neither its geometry nor
        // any other column is written on this branch.
        SetValueOfAlternative("msm_CurbInlet", mymsm_CurbInlet.MUID, @"Active", 1, mymsm_CurbInlet.AltID, null);
    }
    return true;
}
/// <summary>
/// Builds the reusable single-row insert for msm_Pump. It uses the same geometry substitution as
/// the curb inlet command: {0} is the function name, {1} the SRID and {2} the column name.
/// </summary>
public IDbCommand CreateCommand(msm_Pump mymsm_Pump)
{
  IDbCommand command = DbConnection.CreateCommand();
  command.CommandText = string.Format("INSERT INTO msm_Pump (muid,altid,active,_fromnodeid,_tonodeid,qmaxsetid,qminsetid,wetwellsetpoint,regno,speedno,controltypeno,captypeno,dutypoint,startlevel,stoplevel,offset1,offset2,acctime,dectime,maxstartlevel,minstoplevel,mintimeon,mintimeoff,coupled2d,nettypeno,element_s,assetname,datasource,description,{2}) VALUES (@MUID,@AltID,1,@_FromNodeID,@_ToNodeID,@QMaxSetID,@QMinSetID,@WetWellSetPoint,@RegNo,@SpeedNo,@ControlTypeNo,@CapTypeNo,@DutyPoint,@StartLevel,@StopLevel,@OffSet1,@OffSet2,@AccTime,@DecTime,@MaxStartLevel,@MinStopLevel,@MinTimeOn,@MinTimeOff,@Coupled2D,@NetTypeNo,@Element_S,@AssetName,@DataSource,@Description, {0}(@wkb, {1}));",
    GetGeomFromWKBFunction(), SRID, @"geometry");
  // Declares 29 parameters matching the VALUES placeholders in order, ending with @wkb for the
  // geometry. Any code that fills them by name must use exactly these spellings, including
  // OffSet1, OffSet2 and Coupled2D.
  IDbDataParameter p = command.CreateParameter();
p.ParameterName = "@MUID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@AltID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@_FromNodeID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@_ToNodeID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@QMaxSetID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@QMinSetID";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@WetWellSetPoint";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@RegNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@SpeedNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@ControlTypeNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@CapTypeNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@DutyPoint";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@StartLevel";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@StopLevel";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@OffSet1";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@OffSet2";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@AccTime";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@DecTime";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@MaxStartLevel";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@MinStopLevel";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@MinTimeOn";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@MinTimeOff";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Coupled2D";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@NetTypeNo";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Element_S";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@AssetName";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@DataSource";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@Description";
command.Parameters.Add(p);
p = command.CreateParameter();
p.ParameterName = "@wkb";
command.Parameters.Add(p);
  return command;
}       }
}
