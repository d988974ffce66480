/*
 * Builds and runs parameterized SQL INSERT statements that write node and weir rows, each with a
 * geometry value built from WKB bytes. Both MultiInsert overloads put a whole batch into one
 * multi-row INSERT ... VALUES statement. They stamp every item with the AltID of the table's
 * current scenario alternative, suffix each parameter name with the row index, and wrap the WKB
 * bytes in the function named by GetGeomFromWKBFunction together with SRID; they execute at once
 * and return the executed command. Insert for one node reuses a command held by the caller through
 * ref, and inserts only in copy mode or when the node's AltID is the current one; otherwise it
 * calls SetValueOfAlternative. CreateCommand for weirs returns an unexecuted single-row template
 * whose named parameters a caller fills before each run.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.MapView.Interface;
using LANNOLOR.Amelia.SharedComponents.SharedServices.Tracing;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
        /// <summary>
        /// Method for inserting a mymsm_Node.
        /// </summary>
        /// <param name="mymsm_Node"></param>
        /// <returns>IDbCommand.</returns>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_Node, msm_Node first)
        {
            // An empty batch returns null rather than a command, because a VALUES clause with no
            // tuples is not valid SQL; callers must handle null. Any() and the loop below each
            // walk the sequence, so it should yield the same items both times.
            if (!mymsm_Node.Any()) return null;
            // One command carries the parameters of every row in the batch, and it runs on
            // DbConnection.
            IDbCommand command = DbConnection.CreateCommand();
            IDbDataParameter idbDataParameter;
            // The geometry column is appended after the field list so that it is the last column,
            // which matches the WKB expression that closes each tuple.
            const string geometryName = "geometry";
            StringBuilder sql = new StringBuilder();
            // The -1 start value is overwritten on the next line, so the -1 test in the loop only
            // matters if the current alternative itself reports -1.
            var altID = -1;

            // The AltID comes from the current alternative of the msm_Node table and is read once
            // for the whole batch, so every row gets the same alternative.
            altID = _scenarioManager.GetCurrentAlternative("msm_Node").AltID;
            // Column order here is the contract for the loop: each tuple appends its placeholders
            // in exactly this order, with active given as the literal 1. A new column must be
            // added here and at the same position in the loop, or values shift into the wrong
            // columns.
            const string fields = "INSERT INTO msm_Node (muid,altid,active,typeno,invertlevel,groundlevel,diameter,criticallevel,lossparid,geometryid,lossparno,losstypeno,losscoeffkm,losscoeffcontraction,losscoefftotal,effareano,pmtypeno,pmlevel,covertypeno,bufferpressure,spillcoef,qhtypeno,outletqhid,inletcontrolno,maxinlet,coupling_2d,maxflow_2d,couplingmethod_2d,orificecoef_2d,qdh_2d,inletarea_2d,crestwidth_2d,scalefactor_2d,exponent_2d,infiltrationno,initialwl,infconstvalue,kfsside,porosityfill,kfsbottomno,kfsbottom,datasource,assetname,submodelno,description,element_s,nettypeno";
            sql.Append(fields);
            // After this the text reads "INSERT INTO msm_Node (muid,...,nettypeno,geometry) VALUES
            // ", and tuples follow.
            sql.Append("," + geometryName + ") VALUES ");

            // The row counter starts at 0 and becomes the suffix that keeps parameter names unique
            // across rows: row 0 binds @TypeNo0 and row 1 binds @TypeNo1. Without it, rows would
            // share names in the single command.
            var i = 0;
            // Rows are appended in enumeration order, and each iteration both writes SQL text and
            // adds parameters, so the two always stay in step.
            foreach (var d in mymsm_Node)
            {
                // Every item must be an msm_Node. For any other IMUData, "as" yields null and the
                // next member access throws a NullReferenceException.
                var data = d as msm_Node;
                // The current AltID is written onto the caller's own object, so after the call the
                // passed nodes hold the AltID that was stored. If the alternative reports -1, each
                // node keeps the AltID it already had.
                if (altID != -1) data.AltID = altID;

                // The invariant culture keeps the suffix as plain digits whatever the thread
                // culture is, so placeholder names and parameter names match exactly.
                string index = i.ToString(CultureInfo.InvariantCulture);
                // Opens the tuple with the MUID and AltID placeholders and the literal active
                // value 1. The tuple stays open until the geometry expression at the end of the
                // iteration closes it.
                sql.Append("(@MUID" + index + ",@AltID" + index + ",1");


                // The MUID and AltID placeholders were already written in the tuple opening, so
                // these two blocks only add parameters.
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@MUID" + index;
                idbDataParameter.Value = data.MUID;
                command.Parameters.Add(idbDataParameter);

                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@AltID" + index;
                idbDataParameter.Value = data.AltID;
                command.Parameters.Add(idbDataParameter);

                // From here on, each block appends ",@Name"+index to the SQL and adds a parameter
                // with the same name carrying the node's property value as it is, keeping the
                // column order of the field list.
                sql.Append(",@TypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@TypeNo" + index;
                idbDataParameter.Value = data.TypeNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@InvertLevel" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@InvertLevel" + index;
                idbDataParameter.Value = data.InvertLevel;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@GroundLevel" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@GroundLevel" + index;
                idbDataParameter.Value = data.GroundLevel;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Diameter" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Diameter" + index;
                idbDataParameter.Value = data.Diameter;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@CriticalLevel" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@CriticalLevel" + index;
                idbDataParameter.Value = data.CriticalLevel;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@LossParID" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@LossParID" + index;
                idbDataParameter.Value = data.LossParID;
                command.Parameters.Add(idbDataParameter);
                // GeometryID is an ordinary column value here. The spatial value itself is bound
                // separately through the @wkb parameter at the end of the tuple.
                sql.Append(",@GeometryID" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@GeometryID" + index;
                idbDataParameter.Value = data.GeometryID;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@LossParNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@LossParNo" + index;
                idbDataParameter.Value = data.LossParNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@LossTypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@LossTypeNo" + index;
                idbDataParameter.Value = data.LossTypeNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@LossCoeffKm" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@LossCoeffKm" + index;
                idbDataParameter.Value = data.LossCoeffKm;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@LossCoeffContraction" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@LossCoeffContraction" + index;
                idbDataParameter.Value = data.LossCoeffContraction;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@LossCoeffTotal" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@LossCoeffTotal" + index;
                idbDataParameter.Value = data.LossCoeffTotal;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@EffAreaNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@EffAreaNo" + index;
                idbDataParameter.Value = data.EffAreaNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@PMTypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@PMTypeNo" + index;
                idbDataParameter.Value = data.PMTypeNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@PMLevel" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@PMLevel" + index;
                idbDataParameter.Value = data.PMLevel;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@CoverTypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@CoverTypeNo" + index;
                idbDataParameter.Value = data.CoverTypeNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@BufferPressure" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@BufferPressure" + index;
                idbDataParameter.Value = data.BufferPressure;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@SpillCoef" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@SpillCoef" + index;
                idbDataParameter.Value = data.SpillCoef;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@QHTypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@QHTypeNo" + index;
                idbDataParameter.Value = data.QHTypeNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@OutletQHID" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@OutletQHID" + index;
                idbDataParameter.Value = data.OutletQHID;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@InletControlNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@InletControlNo" + index;
                idbDataParameter.Value = data.InletControlNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@MaxInlet" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@MaxInlet" + index;
                idbDataParameter.Value = data.MaxInlet;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Coupling_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Coupling_2D" + index;
                idbDataParameter.Value = data.Coupling_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@MaxFlow_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@MaxFlow_2D" + index;
                idbDataParameter.Value = data.MaxFlow_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@CouplingMethod_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@CouplingMethod_2D" + index;
                idbDataParameter.Value = data.CouplingMethod_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@OrificeCoef_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@OrificeCoef_2D" + index;
                idbDataParameter.Value = data.OrificeCoef_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@QdH_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@QdH_2D" + index;
                idbDataParameter.Value = data.QdH_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@InletArea_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@InletArea_2D" + index;
                idbDataParameter.Value = data.InletArea_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@CrestWidth_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@CrestWidth_2D" + index;
                idbDataParameter.Value = data.CrestWidth_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@ScaleFactor_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@ScaleFactor_2D" + index;
                idbDataParameter.Value = data.ScaleFactor_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Exponent_2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Exponent_2D" + index;
                idbDataParameter.Value = data.Exponent_2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@InfiltrationNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@InfiltrationNo" + index;
                idbDataParameter.Value = data.InfiltrationNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@InitialWL" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@InitialWL" + index;
                idbDataParameter.Value = data.InitialWL;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@InfConstValue" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@InfConstValue" + index;
                idbDataParameter.Value = data.InfConstValue;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@KfsSide" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@KfsSide" + index;
                idbDataParameter.Value = data.KfsSide;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@PorosityFill" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@PorosityFill" + index;
                idbDataParameter.Value = data.PorosityFill;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@KfsBottomNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@KfsBottomNo" + index;
                idbDataParameter.Value = data.KfsBottomNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@KfsBottom" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@KfsBottom" + index;
                idbDataParameter.Value = data.KfsBottom;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@DataSource" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@DataSource" + index;
                idbDataParameter.Value = data.DataSource;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@AssetName" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@AssetName" + index;
                idbDataParameter.Value = data.AssetName;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@SubModelNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@SubModelNo" + index;
                idbDataParameter.Value = data.SubModelNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Description" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Description" + index;
                idbDataParameter.Value = data.Description;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Element_S" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Element_S" + index;
                idbDataParameter.Value = data.Element_S;
                command.Parameters.Add(idbDataParameter);
                // NetTypeNo is the last plain column, matching the last entry of the field list
                // before geometry.
                sql.Append(",@NetTypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@NetTypeNo" + index;
                idbDataParameter.Value = data.NetTypeNo;
                command.Parameters.Add(idbDataParameter);

                // The WKB parameter is added without writing a placeholder here, because its
                // placeholder appears inside the function call appended below.
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@wkb" + index;
                idbDataParameter.Value = data.GeometryWKB;
                command.Parameters.Add(idbDataParameter);

                // With index 1, function name F and SRID S, this appends ", F(@wkb1, S)),". The
                // inner parenthesis closes the function call, the outer one closes the tuple, and
                // the trailing comma separates it from the next row.
                sql.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), index, SRID));
                // Incrementing after the tuple keeps the next row's suffix one higher than the
                // last row's.
                i++;
            }
            // Only the last tuple's trailing comma needs removing. At least one tuple exists
            // because of the early return, so the text ends in "S))," and becomes "S))".
            sql.Remove(sql.Length - 1, 1);
            // The complete batch becomes one statement, so a batch of n nodes is sent to the
            // database in a single round trip.
            command.CommandText = sql.ToString();
            // Runs the insert immediately. Any exception from the provider, for example from a
            // duplicate key or a bad WKB value, propagates to the caller.
            command.ExecuteNonQuery();
            // The command is returned after it has run, with its text and parameters intact. It is
            // not disposed here, so the caller owns it.
            return command;
        }

        /// <summary>
        /// Method for inserting a mymsm_Node.
        /// </summary>
        /// <param name="mymsm_Node"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public bool Insert(msm_Node mymsm_Node, ref IDbCommand command)
        {
            // The current alternative for msm_Node is looked up on every call, so a change of
            // alternative between calls takes effect at once.
            var currentAltID = _scenarioManager.GetCurrentAlternative("msm_Node").AltID;
            // The insert path runs in copy mode whatever the AltID is, or when the node's AltID
            // equals the current one. For example, with current AltID 3, a node with AltID 3 is
            // inserted. A node with AltID 5 with copy mode off goes to the else branch instead.
            if (_dbCopyMode || currentAltID == mymsm_Node.AltID)
            {
                // On the first call the caller passes null, and the command built by the
                // CreateCommand overload for msm_Node is handed back through ref. Later calls pass
                // it again and only overwrite parameter values by name, so the command must
                // contain parameters named @MUID through @wkb. Such a command must only be reused
                // for msm_Node inserts.
                if (command == null)
                    command = CreateCommand(mymsm_Node);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_Node.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_Node.AltID;
                ((IDataParameter)command.Parameters["@TypeNo"]).Value = mymsm_Node.TypeNo;
                ((IDataParameter)command.Parameters["@InvertLevel"]).Value = mymsm_Node.InvertLevel;
                ((IDataParameter)command.Parameters["@GroundLevel"]).Value = mymsm_Node.GroundLevel;
                ((IDataParameter)command.Parameters["@Diameter"]).Value = mymsm_Node.Diameter;
                ((IDataParameter)command.Parameters["@CriticalLevel"]).Value = mymsm_Node.CriticalLevel;
                ((IDataParameter)command.Parameters["@LossParID"]).Value = mymsm_Node.LossParID;
                ((IDataParameter)command.Parameters["@GeometryID"]).Value = mymsm_Node.GeometryID;
                ((IDataParameter)command.Parameters["@LossParNo"]).Value = mymsm_Node.LossParNo;
                ((IDataParameter)command.Parameters["@LossTypeNo"]).Value = mymsm_Node.LossTypeNo;
                ((IDataParameter)command.Parameters["@LossCoeffKm"]).Value = mymsm_Node.LossCoeffKm;
                ((IDataParameter)command.Parameters["@LossCoeffContraction"]).Value = mymsm_Node.LossCoeffContraction;
                ((IDataParameter)command.Parameters["@LossCoeffTotal"]).Value = mymsm_Node.LossCoeffTotal;
                ((IDataParameter)command.Parameters["@EffAreaNo"]).Value = mymsm_Node.EffAreaNo;
                ((IDataParameter)command.Parameters["@PMTypeNo"]).Value = mymsm_Node.PMTypeNo;
                ((IDataParameter)command.Parameters["@PMLevel"]).Value = mymsm_Node.PMLevel;
                ((IDataParameter)command.Parameters["@CoverTypeNo"]).Value = mymsm_Node.CoverTypeNo;
                ((IDataParameter)command.Parameters["@BufferPressure"]).Value = mymsm_Node.BufferPressure;
                ((IDataParameter)command.Parameters["@SpillCoef"]).Value = mymsm_Node.SpillCoef;
                ((IDataParameter)command.Parameters["@QHTypeNo"]).Value = mymsm_Node.QHTypeNo;
                ((IDataParameter)command.Parameters["@OutletQHID"]).Value = mymsm_Node.OutletQHID;
                ((IDataParameter)command.Parameters["@InletControlNo"]).Value = mymsm_Node.InletControlNo;
                ((IDataParameter)command.Parameters["@MaxInlet"]).Value = mymsm_Node.MaxInlet;
                ((IDataParameter)command.Parameters["@Coupling_2D"]).Value = mymsm_Node.Coupling_2D;
                ((IDataParameter)command.Parameters["@MaxFlow_2D"]).Value = mymsm_Node.MaxFlow_2D;
                ((IDataParameter)command.Parameters["@CouplingMethod_2D"]).Value = mymsm_Node.CouplingMethod_2D;
                ((IDataParameter)command.Parameters["@OrificeCoef_2D"]).Value = mymsm_Node.OrificeCoef_2D;
                ((IDataParameter)command.Parameters["@QdH_2D"]).Value = mymsm_Node.QdH_2D;
                ((IDataParameter)command.Parameters["@InletArea_2D"]).Value = mymsm_Node.InletArea_2D;
                ((IDataParameter)command.Parameters["@CrestWidth_2D"]).Value = mymsm_Node.CrestWidth_2D;
                ((IDataParameter)command.Parameters["@ScaleFactor_2D"]).Value = mymsm_Node.ScaleFactor_2D;
                ((IDataParameter)command.Parameters["@Exponent_2D"]).Value = mymsm_Node.Exponent_2D;
                ((IDataParameter)command.Parameters["@InfiltrationNo"]).Value = mymsm_Node.InfiltrationNo;
                ((IDataParameter)command.Parameters["@InitialWL"]).Value = mymsm_Node.InitialWL;
                ((IDataParameter)command.Parameters["@InfConstValue"]).Value = mymsm_Node.InfConstValue;
                ((IDataParameter)command.Parameters["@KfsSide"]).Value = mymsm_Node.KfsSide;
                ((IDataParameter)command.Parameters["@PorosityFill"]).Value = mymsm_Node.PorosityFill;
                ((IDataParameter)command.Parameters["@KfsBottomNo"]).Value = mymsm_Node.KfsBottomNo;
                ((IDataParameter)command.Parameters["@KfsBottom"]).Value = mymsm_Node.KfsBottom;
                ((IDataParameter)command.Parameters["@DataSource"]).Value = mymsm_Node.DataSource;
                ((IDataParameter)command.Parameters["@AssetName"]).Value = mymsm_Node.AssetName;
                ((IDataParameter)command.Parameters["@SubModelNo"]).Value = mymsm_Node.SubModelNo;
                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_Node.Description;
                ((IDataParameter)command.Parameters["@Element_S"]).Value = mymsm_Node.Element_S;
                ((IDataParameter)command.Parameters["@NetTypeNo"]).Value = mymsm_Node.NetTypeNo;
                ((IDataParameter)command.Parameters["@wkb"]).Value = mymsm_Node.GeometryWKB;
                // Each call executes one single-row insert. All parameters are reassigned just
                // before this, so no value carries over from the previous node.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("msm_Node", mymsm_Node.MUID, "Active", 1, mymsm_Node.AltID);
            // Both branches return true. Failures surface only as exceptions from the database or
            // scenario calls.
            return true;
        }

        /// <summary>
        /// Method to create command for inserting a new object.
        /// </summary>
        /// <param name="mymsm_Weir"></param>
        /// <returns>IDbCommand.</returns>
        public IDbCommand CreateCommand(msm_Weir mymsm_Weir)
        {
            // Creates a template that is not executed here. A caller assigns a value to each named
            // parameter and runs it, possibly many times with the same command.
            IDbCommand command = DbConnection.CreateCommand();
            // string.Format puts the geometry-from-WKB function at {0}, SRID at {1} and the column
            // name "geometry" at {2}. The placeholders after VALUES follow the column list one for
            // one, with active fixed at 1 and @wkb feeding the geometry function.
            command.CommandText =
                string.Format("INSERT INTO msm_Weir (muid,altid,active,_fromnodeid,_tonodeid,description,coeff,crestlevel,crestwidth,typeno,flapno,angleno,shape_length,qhid,weircrestid,controltypeno,maxcrestlevel,mincrestlevel,maxcrestlevelincreasespeed,maxcrestleveldecreasespeed,coupled2d,datasource,assetname,element_s,nettypeno,{2}) VALUES (@MUID,@AltID,1,@_FromNodeID,@_ToNodeID,@Description,@Coeff,@CrestLevel,@CrestWidth,@TypeNo,@FlapNo,@AngleNo,@SHAPE_Length,@QHID,@WeirCrestID,@ControlTypeNo,@MaxCrestLevel,@MinCrestLevel,@MaxCrestLevelIncreaseSpeed,@MaxCrestLevelDecreaseSpeed,@Coupled2D,@DataSource,@AssetName,@Element_S,@NetTypeNo, {0}(@wkb, {1}));",
                    GetGeomFromWKBFunction(), SRID, "geometry");
            // Parameters are added with names only and no Value. Each name must match its
            // placeholder in CommandText exactly, because callers look them up by name when
            // filling them.
            IDbDataParameter idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@MUID";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@AltID";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            // The node references come right after MUID and AltID, in the same positions as
            // _fromnodeid and _tonodeid in the column list.
            idbDataParameter.ParameterName = "@_FromNodeID";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@_ToNodeID";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@Description";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@Coeff";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@CrestLevel";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@CrestWidth";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@TypeNo";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@FlapNo";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@AngleNo";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            // SHAPE_Length is mixed case in the parameter name but shape_length in the column
            // list. Only the placeholder and parameter names must agree with each other.
            idbDataParameter.ParameterName = "@SHAPE_Length";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@QHID";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@WeirCrestID";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@ControlTypeNo";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@MaxCrestLevel";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@MinCrestLevel";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@MaxCrestLevelIncreaseSpeed";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@MaxCrestLevelDecreaseSpeed";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@Coupled2D";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@DataSource";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@AssetName";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@Element_S";
            command.Parameters.Add(idbDataParameter);
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@NetTypeNo";
            command.Parameters.Add(idbDataParameter);

            // @wkb is the only parameter not bound directly to a column; its value goes through
            // the geometry function together with SRID.
            idbDataParameter = command.CreateParameter();
            idbDataParameter.ParameterName = "@wkb";
            command.Parameters.Add(idbDataParameter);
            // Returned without executing, so the statement runs only once a caller has set the
            // values; the caller owns the command.
            return command;
        }

        /// <summary>
        /// Method for inserting a mymsm_Weir.
        /// </summary>
        /// <param name="mymsm_Weir"></param>
        /// <returns>IDbCommand.</returns>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_Weir, msm_Weir first)
        {
            // As for nodes, an empty weir batch returns null and no statement is built or sent.
            if (!mymsm_Weir.Any()) return null;
            IDbCommand command = DbConnection.CreateCommand();
            IDbDataParameter idbDataParameter;
            const string geometryName = "geometry";
            StringBuilder sql = new StringBuilder();
            var altID = -1;

            // Every weir in the batch takes the AltID of the current msm_Weir alternative, read
            // once before the loop.
            altID = _scenarioManager.GetCurrentAlternative("msm_Weir").AltID;
            // The weir column list: active is again given as the literal 1 in each tuple, and
            // _fromnodeid and _tonodeid follow it. A row with index 2 therefore opens
            // "(@MUID2,@AltID2,1,@_FromNodeID2,@_ToNodeID2,...".
            const string fields = "INSERT INTO msm_Weir (muid,altid,active,_fromnodeid,_tonodeid,description,coeff,crestlevel,crestwidth,typeno,flapno,angleno,shape_length,qhid,weircrestid,controltypeno,maxcrestlevel,mincrestlevel,maxcrestlevelincreasespeed,maxcrestleveldecreasespeed,coupled2d,datasource,assetname,element_s,nettypeno";
            sql.Append(fields);
            // Geometry is appended as the final column so that it lines up with the WKB expression
            // that ends each weir tuple.
            sql.Append("," + geometryName + ") VALUES ");

            var i = 0;
            // Each iteration writes one tuple and all of its parameters before moving on, so the
            // SQL text and the parameter collection grow together.
            foreach (var d in mymsm_Weir)
            {
                // Every item must be an msm_Weir; "as" gives null for any other IMUData, and the
                // AltID assignment or the first property read then throws.
                var data = d as msm_Weir;
                // Overwrites the AltID on the caller's weir objects unless the alternative reports
                // -1.
                if (altID != -1) data.AltID = altID;

                string index = i.ToString(CultureInfo.InvariantCulture);
                // The tuple opening already holds the MUID and AltID placeholders, which is why
                // only their parameters are added below.
                sql.Append("(@MUID" + index + ",@AltID" + index + ",1");


                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@MUID" + index;
                idbDataParameter.Value = data.MUID;
                command.Parameters.Add(idbDataParameter);

                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@AltID" + index;
                idbDataParameter.Value = data.AltID;
                command.Parameters.Add(idbDataParameter);

                // The column blocks start here and follow the weir field list one for one, each
                // appending a suffixed placeholder and a parameter of the same name.
                sql.Append(",@_FromNodeID" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@_FromNodeID" + index;
                idbDataParameter.Value = data._FromNodeID;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@_ToNodeID" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@_ToNodeID" + index;
                idbDataParameter.Value = data._ToNodeID;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Description" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Description" + index;
                idbDataParameter.Value = data.Description;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Coeff" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Coeff" + index;
                idbDataParameter.Value = data.Coeff;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@CrestLevel" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@CrestLevel" + index;
                idbDataParameter.Value = data.CrestLevel;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@CrestWidth" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@CrestWidth" + index;
                idbDataParameter.Value = data.CrestWidth;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@TypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@TypeNo" + index;
                idbDataParameter.Value = data.TypeNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@FlapNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@FlapNo" + index;
                idbDataParameter.Value = data.FlapNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@AngleNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@AngleNo" + index;
                idbDataParameter.Value = data.AngleNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@SHAPE_Length" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@SHAPE_Length" + index;
                idbDataParameter.Value = data.SHAPE_Length;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@QHID" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@QHID" + index;
                idbDataParameter.Value = data.QHID;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@WeirCrestID" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@WeirCrestID" + index;
                idbDataParameter.Value = data.WeirCrestID;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@ControlTypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@ControlTypeNo" + index;
                idbDataParameter.Value = data.ControlTypeNo;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@MaxCrestLevel" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@MaxCrestLevel" + index;
                idbDataParameter.Value = data.MaxCrestLevel;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@MinCrestLevel" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@MinCrestLevel" + index;
                idbDataParameter.Value = data.MinCrestLevel;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@MaxCrestLevelIncreaseSpeed" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@MaxCrestLevelIncreaseSpeed" + index;
                idbDataParameter.Value = data.MaxCrestLevelIncreaseSpeed;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@MaxCrestLevelDecreaseSpeed" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@MaxCrestLevelDecreaseSpeed" + index;
                idbDataParameter.Value = data.MaxCrestLevelDecreaseSpeed;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Coupled2D" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Coupled2D" + index;
                idbDataParameter.Value = data.Coupled2D;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@DataSource" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@DataSource" + index;
                idbDataParameter.Value = data.DataSource;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@AssetName" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@AssetName" + index;
                idbDataParameter.Value = data.AssetName;
                command.Parameters.Add(idbDataParameter);
                sql.Append(",@Element_S" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@Element_S" + index;
                idbDataParameter.Value = data.Element_S;
                command.Parameters.Add(idbDataParameter);
                // NetTypeNo closes the plain columns, right before the geometry expression.
                sql.Append(",@NetTypeNo" + index);
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@NetTypeNo" + index;
                idbDataParameter.Value = data.NetTypeNo;
                command.Parameters.Add(idbDataParameter);

                // The WKB parameter carries the raw geometry bytes; its placeholder is written
                // inside the function call below, not as a bare column value.
                idbDataParameter = command.CreateParameter();
                idbDataParameter.ParameterName = "@wkb" + index;
                idbDataParameter.Value = data.GeometryWKB;
                command.Parameters.Add(idbDataParameter);

                // For row 0 with function F and SRID S this appends ", F(@wkb0, S)),", closing the
                // tuple and leaving a comma for the next row.
                sql.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), index, SRID));
                i++;
            }
            // Strips the comma left by the final tuple; the early return ensures there is one to
            // strip.
            sql.Remove(sql.Length - 1, 1);
            command.CommandText = sql.ToString();
            // Executes all weir rows as one statement; any provider exception reaches the caller.
            command.ExecuteNonQuery();
            // Returns the executed command without disposing it, so ownership passes to the
            // caller.
            return command;
        }
    }
}
