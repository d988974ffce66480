/*
 * Writes records into the tables msm_Link, ms_Material, ms_Topo, ms_TopoD and msm_Node as
 * parameterised INSERT commands on the shared DbConnection. CreateCommand builds a single-row
 * INSERT whose parameters are named but empty. Insert takes that command by ref, builds it on the
 * first call, refills its parameters and executes it, so a caller looping over records passes the
 * same variable each time. MultiInsert instead builds one multi-row INSERT with index-suffixed
 * parameters and runs it at once. In every SQL text the active column is the literal 1, and the
 * alternative id comes from _scenarioManager for the table being written.
 */
using System.Collections.Generic;
// ReSharper disable once RedundantUsingDirective
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Globalization;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using System.Data.Common;
// ReSharper disable once CheckNamespace
namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource
    {
        #region Public Methods

        #region msm_Link

        /// <summary>
        /// Inserts a msm_Link into a DataSource
        /// </summary>
        /// <param name="mymsm_Link">The msm_Link</param>
        /// <returns>True if operation was a success</returns>
        public bool Insert(msm_Link mymsm_Link, ref IDbCommand command)
        {
            // Looks up the alternative currently selected for msm_Link. The record becomes a new
            // row only when _dbCopyMode is set or the record's AltID equals this id.
            var altId = _scenarioManager.GetCurrentAlternative("msm_Link").AltID;
            // Example: current AltID 3 and record AltID 3 inserts a row. Record AltID 5 with copy
            // mode off inserts nothing and takes the else branch, which calls
            // SetValueOfAlternative with the record's MUID, column "Active", value 1 and the
            // record's own AltID.
            if (_dbCopyMode || altId == mymsm_Link.AltID)
            {
                // The command is created once and handed back through the ref parameter, so later
                // calls in a loop only overwrite parameter values. Every name assigned below,
                // including @wkb for GeometryWKB, must exist in that command's parameter
                // collection, because values are set by name lookup.
                if (command == null)
                    command = CreateCommand(mymsm_Link);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_Link.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_Link.AltID;
                ((IDataParameter)command.Parameters["@_FromNodeID"]).Value = mymsm_Link._FromNodeID;
                ((IDataParameter)command.Parameters["@_ToNodeID"]).Value = mymsm_Link._ToNodeID;

                    ((IDataParameter)command.Parameters["@MaxDx"]).Value = mymsm_Link.MaxDx;
                    
                    ((IDataParameter)command.Parameters["@TypeNo"]).Value = mymsm_Link.TypeNo;

                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_Link.Description;

                    ((IDataParameter)command.Parameters["@Length"]).Value = mymsm_Link.Length;

                    ((IDataParameter)command.Parameters["@UpLevel"]).Value = mymsm_Link.UpLevel;

                    ((IDataParameter)command.Parameters["@DwLevel"]).Value = mymsm_Link.DwLevel;

                    ((IDataParameter)command.Parameters["@Width"]).Value = mymsm_Link.Width;

                    ((IDataParameter)command.Parameters["@Height"]).Value = mymsm_Link.Height;

                    ((IDataParameter)command.Parameters["@Diameter"]).Value = mymsm_Link.Diameter;

                ((IDataParameter)command.Parameters["@CrsID"]).Value = mymsm_Link.CrsID;
                ((IDataParameter)command.Parameters["@TopographyID"]).Value = mymsm_Link.TopographyID;
                ((IDataParameter)command.Parameters["@MaterialID"]).Value = mymsm_Link.MaterialID;

                ((IDataParameter)command.Parameters["@FricTypeNo"]).Value = mymsm_Link.FricTypeNo;
                ((IDataParameter)command.Parameters["@FricNo"]).Value = mymsm_Link.FricNo;

                    ((IDataParameter)command.Parameters["@Manning"]).Value = mymsm_Link.Manning;
                    
                    ((IDataParameter)command.Parameters["@Rough"]).Value = mymsm_Link.Rough;
                
                    ((IDataParameter)command.Parameters["@HWCoef"]).Value = mymsm_Link.HWCoef;
                
                    ((IDataParameter)command.Parameters["@PMApprNo"]).Value = mymsm_Link.PMApprNo;
                
                    ((IDataParameter)command.Parameters["@NonReturnNo"]).Value = mymsm_Link.NonReturnNo;

                ((IDataParameter)command.Parameters["@Slot"]).Value = mymsm_Link.Slot;
                
                    ((IDataParameter)command.Parameters["@SlotNo"]).Value = mymsm_Link.SlotNo;

                ((IDataParameter)command.Parameters["@Grid"]).Value = mymsm_Link.Grid;
                
                    ((IDataParameter)command.Parameters["@GridNo"]).Value = mymsm_Link.GridNo;
                
                    ((IDataParameter)command.Parameters["@ManBott"]).Value = mymsm_Link.ManBott;
                
                    ((IDataParameter)command.Parameters["@ManTop"]).Value = mymsm_Link.ManTop;
                
                    ((IDataParameter)command.Parameters["@ManExp"]).Value = mymsm_Link.ManExp;

                ((IDataParameter)command.Parameters["@RegulationTypeNo"]).Value = mymsm_Link.RegulationTypeNo;

                    ((IDataParameter)command.Parameters["@FunctionID"]).Value = mymsm_Link.FunctionID;
                
                    ((IDataParameter)command.Parameters["@ControlNodeAID"]).Value = mymsm_Link.ControlNodeAID;
                
                    ((IDataParameter)command.Parameters["@ControlNodeBID"]).Value = mymsm_Link.ControlNodeBID;

                ((IDataParameter)command.Parameters["@FlowRegNo"]).Value = mymsm_Link.FlowRegNo;

                ((IDataParameter)command.Parameters["@DataSource"]).Value = mymsm_Link.DataSource;
                ((IDataParameter)command.Parameters["@AssetName"]).Value = mymsm_Link.AssetName;

                ((IDataParameter)command.Parameters["@Element_S"]).Value = mymsm_Link.Element_S;
                ((IDataParameter)command.Parameters["@NetTypeNo"]).Value = mymsm_Link.NetTypeNo;

                ((IDataParameter)command.Parameters["@Enabled"]).Value = mymsm_Link.Enabled;
                ((IDataParameter)command.Parameters["@wkb"]).Value = mymsm_Link.GeometryWKB;

                // Runs the single-row INSERT. With a reused command, every parameter named above
                // has just been reassigned, so none of those values carries over from the previous
                // record.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("msm_Link", mymsm_Link.MUID, "Active", 1, mymsm_Link.AltID, null);
            // True is returned on both branches. The result therefore does not tell the caller
            // whether a row was inserted or SetValueOfAlternative was called instead; problems
            // show up only as exceptions from those calls.
            return true;
        }

        #endregion



        #region ms_Material

        /// <summary>
        /// Creates a DbCommand object to be sent to DataSource.
        /// Multi-Insert: http://msdn.microsoft.com/en-us/library/ms161513.aspx
        /// </summary>
        /// <param name="myms_Material">The ms_Material.</param>
        /// <returns>An initialized IDbCommand that is ready for insert statements.</returns>
        public IDbCommand CreateCommand(ms_Material myms_Material)
        {
            // The command is created on the shared DbConnection but is not executed here. Its
            // parameters have no values until Insert sets them.
            var myDbCommand = DbConnection.CreateCommand();

            // active is written as the literal 1 rather than a parameter, so every row from this
            // command is active. The text holds a single VALUES tuple, so one execution writes one
            // row.
            myDbCommand.CommandText = string.Format("INSERT INTO ms_Material (muid,altid,active,manning,eqrough,hwcoef,description) VALUES (@MUID,@AltID,1,@Manning,@EQRough,@HWCoef,@Description);", GetGeomFromWKBFunction(), SRID, "geometry");

            // Parameters are added by name only. Each name must match a placeholder in the command
            // text and a name that Insert looks up, so renaming one means changing all three
            // places.
            var myDbParamMUID = myDbCommand.CreateParameter();
            myDbParamMUID.ParameterName = "@MUID";
            myDbCommand.Parameters.Add(myDbParamMUID);
            // AltID is a parameter here, and Insert fills it with the record's own AltID, not the
            // current alternative.
            var myDbParamAltID = myDbCommand.CreateParameter();
            myDbParamAltID.ParameterName = "@AltID";
            myDbCommand.Parameters.Add(myDbParamAltID);
            // No DbType is set on these parameters, so the provider infers each type from the
            // value Insert assigns later.
            var myDbParamManning = myDbCommand.CreateParameter();
            myDbParamManning.ParameterName = "@Manning";
            myDbCommand.Parameters.Add(myDbParamManning);
            var myDbParamEQRough = myDbCommand.CreateParameter();
            myDbParamEQRough.ParameterName = "@EQRough";
            myDbCommand.Parameters.Add(myDbParamEQRough);
            // HWCoef is bound to the hwcoef column. The VALUES order matches the column list
            // position by position: manning, eqrough, hwcoef, description.
            var myDbParamHWCoef = myDbCommand.CreateParameter();
            myDbParamHWCoef.ParameterName = "@HWCoef";
            myDbCommand.Parameters.Add(myDbParamHWCoef);
            // Description travels as a parameter value, so its text never becomes part of the SQL
            // itself.
            var myDbParamDescription = myDbCommand.CreateParameter();
            myDbParamDescription.ParameterName = "@Description";
            myDbCommand.Parameters.Add(myDbParamDescription);

            // Insert calls this method when its ref command is null and keeps the result in the
            // caller's variable.
            return myDbCommand;
        }


        /// <summary>
        /// Inserts a List of ms_Material into a DataSource
        /// </summary>
        /// <param name="myms_Material">The list of ms_Material</param>
        /// <param name="first">An ms_Material that is going to to inserted. the first one.</param>
        /// <returns>An initialized IDbCommand that includes a full insert statement with data. If no ms_Material
        /// was inserted null is returned.</returns>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_Material, ms_Material first)
        {
            // Returns null for an empty sequence, so callers must check the result before using
            // it. The sequence is enumerated here and again by the loop below.
            if (myms_Material.Any() == false)
                return null;

            // A fresh command is made on each call. Its text and parameter set belong to this one
            // batch and do not match the fixed names that Insert looks up.
            IDbCommand myDbCommand = DbConnection.CreateCommand();
            // The builder collects the column header and then one parenthesised tuple per record.
            var builder = new StringBuilder();

            int altID = -1;
            // Unlike Insert, there is no copy-mode test and no SetValueOfAlternative branch: every
            // record is written as a row. The -1 start value is overwritten at once, so the check
            // further down depends only on what the scenario manager returns.
            altID = _scenarioManager.GetCurrentAlternative("ms_Material").AltID;
            // The closing parenthesis of the column list is left off and appended separately,
            // followed by " VALUES ".
            var myDbParamCommand = "INSERT INTO ms_Material (muid,altid,active,manning,eqrough,hwcoef,description";
            builder.Append(myDbParamCommand);
            builder.Append(") VALUES ");

            // sysNum numbers the records from 0 and suffixes every parameter name. Record 0 uses
            // @MUID0 and @AltID0, record 1 uses @MUID1 and @AltID1, which keeps every name unique
            // within the single command.
            int sysNum = 0;
            foreach (var mydata in myms_Material)
            {
                // Each item is read as ms_Material, and its fields are accessed directly below.
                var data = mydata as ms_Material;
                // When the current alternative is not -1, it overwrites AltID on the caller's
                // object. After the call, the records in the sequence carry that id.
                if (altID != -1)
                    data.AltID = altID;
                // InvariantCulture keeps the suffix as plain digits whatever the thread culture
                // is.
                string sysCount = sysNum.ToString(CultureInfo.InvariantCulture);
                // Opens the tuple with the MUID and AltID placeholders and the literal 1. These
                // match the first three header columns muid, altid and active.
                builder.Append("(@MUID" + sysCount + ",@AltID" + sysCount + ",1");

                var myDbParamMUID = myDbCommand.CreateParameter();
                myDbParamMUID.ParameterName = "@MUID" + sysCount;
                // Values are set here rather than later, because each record has its own set of
                // parameters.
                myDbParamMUID.Value = data.MUID;
                myDbCommand.Parameters.Add(myDbParamMUID);
                var myDbParamAltID = myDbCommand.CreateParameter();
                myDbParamAltID.ParameterName = "@AltID" + sysCount;
                // Reads AltID after the overwrite above, so it holds the current alternative's id
                // unless that id was -1.
                myDbParamAltID.Value = data.AltID;
                myDbCommand.Parameters.Add(myDbParamAltID);
                // Each placeholder is appended to the SQL just before its parameter is created.
                // This keeps the tuple order in step with the header's manning, eqrough, hwcoef,
                // description.
                builder.Append(",@Manning" + sysCount);
                var myDbParamManning = myDbCommand.CreateParameter();
                myDbParamManning.ParameterName = "@Manning" + sysCount;
                myDbParamManning.Value = data.Manning;
                myDbCommand.Parameters.Add(myDbParamManning);
                builder.Append(",@EQRough" + sysCount);
                var myDbParamEQRough = myDbCommand.CreateParameter();
                myDbParamEQRough.ParameterName = "@EQRough" + sysCount;
                myDbParamEQRough.Value = data.EQRough;
                myDbCommand.Parameters.Add(myDbParamEQRough);
                builder.Append(",@HWCoef" + sysCount);
                var myDbParamHWCoef = myDbCommand.CreateParameter();
                myDbParamHWCoef.ParameterName = "@HWCoef" + sysCount;
                myDbParamHWCoef.Value = data.HWCoef;
                myDbCommand.Parameters.Add(myDbParamHWCoef);
                builder.Append(",@Description" + sysCount);
                var myDbParamDescription = myDbCommand.CreateParameter();
                myDbParamDescription.ParameterName = "@Description" + sysCount;
                myDbParamDescription.Value = data.Description;
                myDbCommand.Parameters.Add(myDbParamDescription);

                // Closes the tuple and adds a separating comma. The final trailing comma is
                // removed after the loop.
                builder.Append("),");
                // Advances the suffix so the next record's parameter names differ from this one's.
                sysNum++;
            }

            // remove the last ',' and create the command
            builder.Remove(builder.Length - 1, 1);
            // For two records the text reads: INSERT INTO ms_Material
            // (muid,altid,active,manning,eqrough,hwcoef,description) VALUES
            // (@MUID0,@AltID0,1,@Manning0,@EQRough0,@HWCoef0,@Description0),(@MUID1,@AltID1,1,@Manning1,@EQRough1,@HWCoef1,@Description1).
            // Unlike CreateCommand's text, it has no trailing semicolon.
            myDbCommand.CommandText = builder.ToString();
            // All rows go to the database in one execution. The command has already run when it is
            // returned.
            myDbCommand.ExecuteNonQuery();
            // The returned command still holds all of the batch's suffixed parameters with their
            // values.
            return myDbCommand;
        }

        /// <summary>
        /// Inserts a ms_Material into a DataSource
        /// </summary>
        /// <param name="myms_Material">The ms_Material</param>
        /// <returns>True if operation was a success</returns>
        public bool Insert(ms_Material myms_Material, ref IDbCommand command)
        {
            // Same test as the msm_Link Insert, using the current alternative of ms_Material.
            var altId = _scenarioManager.GetCurrentAlternative("ms_Material").AltID;
            // Example: with copy mode off and a record AltID different from the current one, no
            // row is added. SetValueOfAlternative is called for that MUID in the record's
            // alternative instead.
            if (_dbCopyMode || altId == myms_Material.AltID)
            {
                // Built by CreateCommand(ms_Material) on first use. The six names assigned below
                // are exactly the six parameters that method adds.
                if (command == null)
                    command = CreateCommand(myms_Material);

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_Material.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_Material.AltID;
                ((IDataParameter)command.Parameters["@Manning"]).Value = myms_Material.Manning;
                ((IDataParameter)command.Parameters["@EQRough"]).Value = myms_Material.EQRough;
                ((IDataParameter)command.Parameters["@HWCoef"]).Value = myms_Material.HWCoef;
                ((IDataParameter)command.Parameters["@Description"]).Value = myms_Material.Description;


                // Runs the prepared single-row INSERT with this record's values. active is 1 from
                // the SQL text.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("ms_Material", myms_Material.MUID, "Active", 1, myms_Material.AltID, null);
            // True is returned whichever branch ran.
            return true;
        }

        #endregion



        #region ms_Topo

        /// <summary>
        /// Creates a DbCommand object to be sent to DataSource.
        /// Multi-Insert: http://msdn.microsoft.com/en-us/library/ms161513.aspx
        /// </summary>
        /// <param name="myms_Topo">The ms_Topo.</param>
        /// <returns>An initialized IDbCommand that is ready for insert statements.</returns>
        public IDbCommand CreateCommand(ms_Topo myms_Topo)
        {
            // Produces a command whose only parameters are MUID and AltID.
            var myDbCommand = DbConnection.CreateCommand();

            // Inserts just the key columns plus the literal 1 for active. A topography row carries
            // no other data in this table.
            myDbCommand.CommandText = string.Format("INSERT INTO ms_Topo (muid,altid,active) VALUES (@MUID,@AltID,1);", GetGeomFromWKBFunction(), SRID, "geometry");

            // Both parameter names must match what the ms_Topo Insert assigns.
            var myDbParamMUID = myDbCommand.CreateParameter();
            myDbParamMUID.ParameterName = "@MUID";
            myDbCommand.Parameters.Add(myDbParamMUID);
            var myDbParamAltID = myDbCommand.CreateParameter();
            myDbParamAltID.ParameterName = "@AltID";
            myDbCommand.Parameters.Add(myDbParamAltID);

            // The command is returned without values and is meant to be reused by Insert across
            // records.
            return myDbCommand;
        }


        /// <summary>
        /// Inserts a List of ms_Topo into a DataSource
        /// </summary>
        /// <param name="myms_Topo">The list of ms_Topo</param>
        /// <param name="first">An ms_Topo that is going to to inserted. the first one.</param>
        /// <returns>An initialized IDbCommand that includes a full insert statement with data. If no ms_Topo
        /// was inserted null is returned.</returns>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_Topo, ms_Topo first)
        {
            // Returns null and creates no command when the sequence is empty.
            if (myms_Topo.Any() == false)
                return null;

            // A new command per batch, executed before it is returned.
            IDbCommand myDbCommand = DbConnection.CreateCommand();
            var builder = new StringBuilder();

            int altID = -1;
            // When the current alternative of ms_Topo is not -1, it replaces every record's AltID.
            // This happens without the copy-mode or alternative test used by Insert.
            altID = _scenarioManager.GetCurrentAlternative("ms_Topo").AltID;
            // The header names three columns, and each tuple below supplies three values: two
            // parameters and the literal 1.
            var myDbParamCommand = "INSERT INTO ms_Topo (muid,altid,active";
            builder.Append(myDbParamCommand);
            builder.Append(") VALUES ");

            // Index suffix for parameter names, starting at 0.
            int sysNum = 0;
            foreach (var mydata in myms_Topo)
            {
                // Each item is read as ms_Topo.
                var data = mydata as ms_Topo;
                // This modifies the caller's record objects in place.
                if (altID != -1)
                    data.AltID = altID;
                // InvariantCulture keeps the suffix as plain digits.
                string sysCount = sysNum.ToString(CultureInfo.InvariantCulture);
                // For record 0 this appends (@MUID0,@AltID0,1 and the closing parenthesis comes a
                // little later.
                builder.Append("(@MUID" + sysCount + ",@AltID" + sysCount + ",1");

                var myDbParamMUID = myDbCommand.CreateParameter();
                myDbParamMUID.ParameterName = "@MUID" + sysCount;
                myDbParamMUID.Value = data.MUID;
                myDbCommand.Parameters.Add(myDbParamMUID);
                var myDbParamAltID = myDbCommand.CreateParameter();
                myDbParamAltID.ParameterName = "@AltID" + sysCount;
                // Takes AltID after the possible overwrite above.
                myDbParamAltID.Value = data.AltID;
                myDbCommand.Parameters.Add(myDbParamAltID);

                // Every tuple ends with a comma, so the last one is trimmed after the loop.
                builder.Append("),");
                sysNum++;
            }

            // remove the last ',' and create the command
            builder.Remove(builder.Length - 1, 1);
            // For two records: INSERT INTO ms_Topo (muid,altid,active) VALUES
            // (@MUID0,@AltID0,1),(@MUID1,@AltID1,1).
            myDbCommand.CommandText = builder.ToString();
            // Writes all records in one execution.
            myDbCommand.ExecuteNonQuery();
            // Hands back the already executed command.
            return myDbCommand;
        }

        /// <summary>
        /// Inserts a ms_Topo into a DataSource
        /// </summary>
        /// <param name="myms_Topo">The ms_Topo</param>
        /// <returns>True if operation was a success</returns>
        public bool Insert(ms_Topo myms_Topo, ref IDbCommand command)
        {
            // Alternative lookup for ms_Topo. A matching AltID or copy mode leads to a real
            // insert.
            var altId = _scenarioManager.GetCurrentAlternative("ms_Topo").AltID;
            if (_dbCopyMode || altId == myms_Topo.AltID)
            {
                // Lazily created by CreateCommand(ms_Topo) and kept in the caller's ref variable
                // for the next record.
                if (command == null)
                    command = CreateCommand(myms_Topo);

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_Topo.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_Topo.AltID;


                // Writes one row with the MUID and AltID just assigned.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("ms_Topo", myms_Topo.MUID, "Active", 1, myms_Topo.AltID, null);
            // True on both branches.
            return true;
        }

        #endregion



        #region ms_TopoD

        /// <summary>
        /// Creates a DbCommand object to be sent to DataSource.
        /// Multi-Insert: http://msdn.microsoft.com/en-us/library/ms161513.aspx
        /// </summary>
        /// <param name="myms_TopoD">The ms_TopoD.</param>
        /// <returns>An initialized IDbCommand that is ready for insert statements.</returns>
        public IDbCommand CreateCommand(ms_TopoD myms_TopoD)
        {
            // Command for one ms_TopoD row, with parameters filled later by Insert.
            var myDbCommand = DbConnection.CreateCommand();

            // Column names in the SQL are lower case, while the placeholders follow the property
            // spelling, such as @TopoId. The pairing is positional: topoid with @TopoId, sqn with
            // @Sqn, crsid with @CrsID, and so on through manningexp with @ManningExp.
            myDbCommand.CommandText = string.Format("INSERT INTO ms_TopoD (muid,altid,active,topoid,sqn,crsid,chainage,bottomlevel,varmanno,manningtop,manningbottom,manningexp) VALUES (@MUID,@AltID,1,@TopoId,@Sqn,@CrsID,@Chainage,@BottomLevel,@VarManNo,@ManningTop,@ManningBottom,@ManningExp);", GetGeomFromWKBFunction(), SRID, "geometry");

            // MUID and AltID come first, as in the other tables.
            var myDbParamMUID = myDbCommand.CreateParameter();
            myDbParamMUID.ParameterName = "@MUID";
            myDbCommand.Parameters.Add(myDbParamMUID);
            var myDbParamAltID = myDbCommand.CreateParameter();
            myDbParamAltID.ParameterName = "@AltID";
            myDbCommand.Parameters.Add(myDbParamAltID);
            // @TopoId is added under exactly the spelling Insert uses, since lookups are by name.
            var myDbParamTopoId = myDbCommand.CreateParameter();
            myDbParamTopoId.ParameterName = "@TopoId";
            myDbCommand.Parameters.Add(myDbParamTopoId);
            // Sqn, CrsID, Chainage and BottomLevel follow in column-list order. Addition order
            // does not affect the name lookups in Insert.
            var myDbParamSqn = myDbCommand.CreateParameter();
            myDbParamSqn.ParameterName = "@Sqn";
            myDbCommand.Parameters.Add(myDbParamSqn);
            var myDbParamCrsID = myDbCommand.CreateParameter();
            myDbParamCrsID.ParameterName = "@CrsID";
            myDbCommand.Parameters.Add(myDbParamCrsID);
            var myDbParamChainage = myDbCommand.CreateParameter();
            myDbParamChainage.ParameterName = "@Chainage";
            myDbCommand.Parameters.Add(myDbParamChainage);
            var myDbParamBottomLevel = myDbCommand.CreateParameter();
            myDbParamBottomLevel.ParameterName = "@BottomLevel";
            myDbCommand.Parameters.Add(myDbParamBottomLevel);
            // VarManNo and the three Manning values fill the last four columns of the list.
            var myDbParamVarManNo = myDbCommand.CreateParameter();
            myDbParamVarManNo.ParameterName = "@VarManNo";
            myDbCommand.Parameters.Add(myDbParamVarManNo);
            var myDbParamManningTop = myDbCommand.CreateParameter();
            myDbParamManningTop.ParameterName = "@ManningTop";
            myDbCommand.Parameters.Add(myDbParamManningTop);
            var myDbParamManningBottom = myDbCommand.CreateParameter();
            myDbParamManningBottom.ParameterName = "@ManningBottom";
            myDbCommand.Parameters.Add(myDbParamManningBottom);
            var myDbParamManningExp = myDbCommand.CreateParameter();
            myDbParamManningExp.ParameterName = "@ManningExp";
            myDbCommand.Parameters.Add(myDbParamManningExp);

            // Returned unexecuted. Insert stores it for reuse.
            return myDbCommand;
        }


        /// <summary>
        /// Inserts a List of ms_TopoD into a DataSource
        /// </summary>
        /// <param name="myms_TopoD">The list of ms_TopoD</param>
        /// <param name="first">An ms_TopoD that is going to to inserted. the first one.</param>
        /// <returns>An initialized IDbCommand that includes a full insert statement with data. If no ms_TopoD
        /// was inserted null is returned.</returns>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_TopoD, ms_TopoD first)
        {
            // An empty sequence yields null and no database call.
            if (myms_TopoD.Any() == false)
                return null;

            // Per-batch command with index-suffixed parameter names.
            IDbCommand myDbCommand = DbConnection.CreateCommand();
            var builder = new StringBuilder();

            // The -1 start value is replaced at once by the current alternative of ms_TopoD.
            int altID = -1;
            altID = _scenarioManager.GetCurrentAlternative("ms_TopoD").AltID;
            // Twelve columns are listed, the third being active. Each tuple below supplies the
            // literal 1 in that position.
            var myDbParamCommand = "INSERT INTO ms_TopoD (muid,altid,active,topoid,sqn,crsid,chainage,bottomlevel,varmanno,manningtop,manningbottom,manningexp";
            builder.Append(myDbParamCommand);
            builder.Append(") VALUES ");

            // Suffix counter, starting at 0.
            int sysNum = 0;
            foreach (var mydata in myms_TopoD)
            {
                // Each item is read as ms_TopoD.
                var data = mydata as ms_TopoD;
                // Overwrites AltID on the caller's object when the current alternative is not -1.
                if (altID != -1)
                    data.AltID = altID;
                // InvariantCulture gives digit-only suffixes.
                string sysCount = sysNum.ToString(CultureInfo.InvariantCulture);
                // Starts the tuple with the key placeholders and the literal 1.
                builder.Append("(@MUID" + sysCount + ",@AltID" + sysCount + ",1");

                var myDbParamMUID = myDbCommand.CreateParameter();
                myDbParamMUID.ParameterName = "@MUID" + sysCount;
                myDbParamMUID.Value = data.MUID;
                myDbCommand.Parameters.Add(myDbParamMUID);
                var myDbParamAltID = myDbCommand.CreateParameter();
                myDbParamAltID.ParameterName = "@AltID" + sysCount;
                myDbParamAltID.Value = data.AltID;
                myDbCommand.Parameters.Add(myDbParamAltID);
                // From here on, each field appends its placeholder and then adds the matching
                // parameter with its value. The order must track the column list: topoid, sqn,
                // crsid, chainage, bottomlevel, varmanno, manningtop, manningbottom, manningexp.
                builder.Append(",@TopoId" + sysCount);
                var myDbParamTopoId = myDbCommand.CreateParameter();
                myDbParamTopoId.ParameterName = "@TopoId" + sysCount;
                myDbParamTopoId.Value = data.TopoId;
                myDbCommand.Parameters.Add(myDbParamTopoId);
                builder.Append(",@Sqn" + sysCount);
                var myDbParamSqn = myDbCommand.CreateParameter();
                myDbParamSqn.ParameterName = "@Sqn" + sysCount;
                myDbParamSqn.Value = data.Sqn;
                myDbCommand.Parameters.Add(myDbParamSqn);
                builder.Append(",@CrsID" + sysCount);
                var myDbParamCrsID = myDbCommand.CreateParameter();
                myDbParamCrsID.ParameterName = "@CrsID" + sysCount;
                myDbParamCrsID.Value = data.CrsID;
                myDbCommand.Parameters.Add(myDbParamCrsID);
                // Chainage for record 2 becomes @Chainage2.
                builder.Append(",@Chainage" + sysCount);
                var myDbParamChainage = myDbCommand.CreateParameter();
                myDbParamChainage.ParameterName = "@Chainage" + sysCount;
                myDbParamChainage.Value = data.Chainage;
                myDbCommand.Parameters.Add(myDbParamChainage);
                builder.Append(",@BottomLevel" + sysCount);
                var myDbParamBottomLevel = myDbCommand.CreateParameter();
                myDbParamBottomLevel.ParameterName = "@BottomLevel" + sysCount;
                myDbParamBottomLevel.Value = data.BottomLevel;
                myDbCommand.Parameters.Add(myDbParamBottomLevel);
                builder.Append(",@VarManNo" + sysCount);
                var myDbParamVarManNo = myDbCommand.CreateParameter();
                myDbParamVarManNo.ParameterName = "@VarManNo" + sysCount;
                myDbParamVarManNo.Value = data.VarManNo;
                myDbCommand.Parameters.Add(myDbParamVarManNo);
                builder.Append(",@ManningTop" + sysCount);
                var myDbParamManningTop = myDbCommand.CreateParameter();
                myDbParamManningTop.ParameterName = "@ManningTop" + sysCount;
                myDbParamManningTop.Value = data.ManningTop;
                myDbCommand.Parameters.Add(myDbParamManningTop);
                builder.Append(",@ManningBottom" + sysCount);
                var myDbParamManningBottom = myDbCommand.CreateParameter();
                myDbParamManningBottom.ParameterName = "@ManningBottom" + sysCount;
                myDbParamManningBottom.Value = data.ManningBottom;
                myDbCommand.Parameters.Add(myDbParamManningBottom);
                // ManningExp closes the tuple's value list, matching manningexp as the last
                // column.
                builder.Append(",@ManningExp" + sysCount);
                var myDbParamManningExp = myDbCommand.CreateParameter();
                myDbParamManningExp.ParameterName = "@ManningExp" + sysCount;
                myDbParamManningExp.Value = data.ManningExp;
                myDbCommand.Parameters.Add(myDbParamManningExp);

                // Closes the tuple and adds the separating comma.
                builder.Append("),");
                sysNum++;
            }

            // remove the last ',' and create the command
            builder.Remove(builder.Length - 1, 1);
            // For one record the text reads: INSERT INTO ms_TopoD
            // (muid,altid,active,topoid,sqn,crsid,chainage,bottomlevel,varmanno,manningtop,manningbottom,manningexp)
            // VALUES
            // (@MUID0,@AltID0,1,@TopoId0,@Sqn0,@CrsID0,@Chainage0,@BottomLevel0,@VarManNo0,@ManningTop0,@ManningBottom0,@ManningExp0).
            myDbCommand.CommandText = builder.ToString();
            // All tuples are inserted in one execution.
            myDbCommand.ExecuteNonQuery();
            // Returns the executed command.
            return myDbCommand;
        }

        /// <summary>
        /// Inserts a ms_TopoD into a DataSource
        /// </summary>
        /// <param name="myms_TopoD">The ms_TopoD</param>
        /// <returns>True if operation was a success</returns>
        public bool Insert(ms_TopoD myms_TopoD, ref IDbCommand command)
        {
            // Alternative lookup for ms_TopoD, compared with the record's AltID below.
            var altId = _scenarioManager.GetCurrentAlternative("ms_TopoD").AltID;
            if (_dbCopyMode || altId == myms_TopoD.AltID)
            {
                // Built once from CreateCommand(ms_TopoD). The names assigned below match its
                // eleven parameters.
                if (command == null)
                    command = CreateCommand(myms_TopoD);

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_TopoD.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_TopoD.AltID;
                ((IDataParameter)command.Parameters["@TopoId"]).Value = myms_TopoD.TopoId;
                ((IDataParameter)command.Parameters["@Sqn"]).Value = myms_TopoD.Sqn;
                ((IDataParameter)command.Parameters["@CrsID"]).Value = myms_TopoD.CrsID;
                ((IDataParameter)command.Parameters["@Chainage"]).Value = myms_TopoD.Chainage;
                ((IDataParameter)command.Parameters["@BottomLevel"]).Value = myms_TopoD.BottomLevel;
                ((IDataParameter)command.Parameters["@VarManNo"]).Value = myms_TopoD.VarManNo;
                ((IDataParameter)command.Parameters["@ManningTop"]).Value = myms_TopoD.ManningTop;
                ((IDataParameter)command.Parameters["@ManningBottom"]).Value = myms_TopoD.ManningBottom;
                ((IDataParameter)command.Parameters["@ManningExp"]).Value = myms_TopoD.ManningExp;


                // Inserts one detail row with the values just assigned.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("ms_TopoD", myms_TopoD.MUID, "Active", 1, myms_TopoD.AltID, null);
            // Always true, so the return value does not reveal which branch ran.
            return true;
        }

        #endregion



        #region msm_Node

        /// <summary>
        /// Creates a DbCommand object to be sent to DataSource
        /// </summary>
        /// <param name="mymsm_Node">The msm_Node</param>
        /// <returns>IDbCommand</returns>
        public IDbCommand CreateCommand(msm_Node mymsm_Node)
        {
            // Command for one msm_Node row. Unlike the material and topography commands, it stores
            // a geometry computed in SQL.
            var myDbCommand = DbConnection.CreateCommand();

            // The format arguments are used here. {2} becomes the column name "geometry", appended
            // after nettypeno. {0}(@wkb, {1}) becomes a call to the function name from
            // GetGeomFromWKBFunction with the @wkb bytes and SRID. Example with function G and
            // SRID s: the VALUES list ends "@NetTypeNo, G(@wkb, s));".
            myDbCommand.CommandText = string.Format(
                "INSERT INTO msm_Node (muid,altid,active,typeno,invertlevel,groundlevel,diameter,criticallevel,lossparid,geometryid,lossparno,losstypeno,losscoeffkm,losscoeffcontraction,losscoefftotal,effareano,pmtypeno,pmlevel,covertypeno,bufferpressure,spillcoef,qhtypeno,outletqhid,inletcontrolno,maxinlet,coupling_2d,maxflow_2d,couplingmethod_2d,orificecoef_2d,qdh_2d,inletarea_2d,crestwidth_2d,scalefactor_2d,exponent_2d,infiltrationno,initialwl,infconstvalue,kfsside,porosityfill,kfsbottomno,kfsbottom,datasource,assetname,submodelno,description,element_s,nettypeno,{2}) VALUES (@MUID,@AltID,1,@TypeNo,@InvertLevel,@GroundLevel,@Diameter,@CriticalLevel,@LossParID,@GeometryID,@LossParNo,@LossTypeNo,@LossCoeffKm,@LossCoeffContraction,@LossCoeffTotal,@EffAreaNo,@PMTypeNo,@PMLevel,@CoverTypeNo,@BufferPressure,@SpillCoef,@QHTypeNo,@OutletQHID,@InletControlNo,@MaxInlet,@Coupling_2D,@MaxFlow_2D,@CouplingMethod_2D,@OrificeCoef_2D,@QdH_2D,@InletArea_2D,@CrestWidth_2D,@ScaleFactor_2D,@Exponent_2D,@InfiltrationNo,@InitialWL,@InfConstValue,@KfsSide,@PorosityFill,@KfsBottomNo,@KfsBottom,@DataSource,@AssetName,@SubModelNo,@Description,@Element_S,@NetTypeNo, {0}(@wkb, {1}));", GetGeomFromWKBFunction(), SRID, "geometry");
            // Each placeholder in the VALUES list needs a parameter of exactly that name. The
            // values themselves are assigned elsewhere before execution.
            var myDbParamMUID = myDbCommand.CreateParameter();
            myDbParamMUID.ParameterName = "@MUID";
            myDbCommand.Parameters.Add(myDbParamMUID);
            var myDbParamAltID = myDbCommand.CreateParameter();
            myDbParamAltID.ParameterName = "@AltID";
            myDbCommand.Parameters.Add(myDbParamAltID);
            var myDbParamTypeNo = myDbCommand.CreateParameter();
            myDbParamTypeNo.ParameterName = "@TypeNo";
            myDbCommand.Parameters.Add(myDbParamTypeNo);
            var myDbParamInvertLevel = myDbCommand.CreateParameter();
            myDbParamInvertLevel.ParameterName = "@InvertLevel";
            myDbCommand.Parameters.Add(myDbParamInvertLevel);
            var myDbParamGroundLevel = myDbCommand.CreateParameter();
            myDbParamGroundLevel.ParameterName = "@GroundLevel";
            myDbCommand.Parameters.Add(myDbParamGroundLevel);
            var myDbParamDiameter = myDbCommand.CreateParameter();
            myDbParamDiameter.ParameterName = "@Diameter";
            myDbCommand.Parameters.Add(myDbParamDiameter);
            var myDbParamCriticalLevel = myDbCommand.CreateParameter();
            myDbParamCriticalLevel.ParameterName = "@CriticalLevel";
            myDbCommand.Parameters.Add(myDbParamCriticalLevel);
            var myDbParamLossParID = myDbCommand.CreateParameter();
            myDbParamLossParID.ParameterName = "@LossParID";
            myDbCommand.Parameters.Add(myDbParamLossParID);
            var myDbParamGeometryID = myDbCommand.CreateParameter();
            myDbParamGeometryID.ParameterName = "@GeometryID";
            myDbCommand.Parameters.Add(myDbParamGeometryID);
            var myDbParamLossParNo = myDbCommand.CreateParameter();
            myDbParamLossParNo.ParameterName = "@LossParNo";
            myDbCommand.Parameters.Add(myDbParamLossParNo);
            var myDbParamLossTypeNo = myDbCommand.CreateParameter();
            myDbParamLossTypeNo.ParameterName = "@LossTypeNo";
            myDbCommand.Parameters.Add(myDbParamLossTypeNo);
            var myDbParamLossCoeffKm = myDbCommand.CreateParameter();
            myDbParamLossCoeffKm.ParameterName = "@LossCoeffKm";
            myDbCommand.Parameters.Add(myDbParamLossCoeffKm);
            var myDbParamLossCoeffContraction = myDbCommand.CreateParameter();
            myDbParamLossCoeffContraction.ParameterName = "@LossCoeffContraction";
            myDbCommand.Parameters.Add(myDbParamLossCoeffContraction);
            var myDbParamLossCoeffTotal = myDbCommand.CreateParameter();
            myDbParamLossCoeffTotal.ParameterName = "@LossCoeffTotal";
            myDbCommand.Parameters.Add(myDbParamLossCoeffTotal);
            var myDbParamEffAreaNo = myDbCommand.CreateParameter();
            myDbParamEffAreaNo.ParameterName = "@EffAreaNo";
            myDbCommand.Parameters.Add(myDbParamEffAreaNo);
            var myDbParamPMTypeNo = myDbCommand.CreateParameter();
            myDbParamPMTypeNo.ParameterName = "@PMTypeNo";
            myDbCommand.Parameters.Add(myDbParamPMTypeNo);
            var myDbParamPMLevel = myDbCommand.CreateParameter();
            myDbParamPMLevel.ParameterName = "@PMLevel";
            myDbCommand.Parameters.Add(myDbParamPMLevel);
            var myDbParamCoverTypeNo = myDbCommand.CreateParameter();
            myDbParamCoverTypeNo.ParameterName = "@CoverTypeNo";
            myDbCommand.Parameters.Add(myDbParamCoverTypeNo);
            var myDbParamBufferPressure = myDbCommand.CreateParameter();
            myDbParamBufferPressure.ParameterName = "@BufferPressure";
            myDbCommand.Parameters.Add(myDbParamBufferPressure);
            var myDbParamSpillCoef = myDbCommand.CreateParameter();
            myDbParamSpillCoef.ParameterName = "@SpillCoef";
            myDbCommand.Parameters.Add(myDbParamSpillCoef);
            var myDbParamQHTypeNo = myDbCommand.CreateParameter();
            myDbParamQHTypeNo.ParameterName = "@QHTypeNo";
            myDbCommand.Parameters.Add(myDbParamQHTypeNo);
            var myDbParamOutletQHID = myDbCommand.CreateParameter();
            myDbParamOutletQHID.ParameterName = "@OutletQHID";
            myDbCommand.Parameters.Add(myDbParamOutletQHID);
            var myDbParamInletControlNo = myDbCommand.CreateParameter();
            myDbParamInletControlNo.ParameterName = "@InletControlNo";
            myDbCommand.Parameters.Add(myDbParamInletControlNo);
            var myDbParamMaxInlet = myDbCommand.CreateParameter();
            myDbParamMaxInlet.ParameterName = "@MaxInlet";
            myDbCommand.Parameters.Add(myDbParamMaxInlet);
            // The _2D parameters keep the suffix in their names, so they must be referenced with
            // it, for example @Coupling_2D.
            var myDbParamCoupling_2D = myDbCommand.CreateParameter();
            myDbParamCoupling_2D.ParameterName = "@Coupling_2D";
            myDbCommand.Parameters.Add(myDbParamCoupling_2D);
            var myDbParamMaxFlow_2D = myDbCommand.CreateParameter();
            myDbParamMaxFlow_2D.ParameterName = "@MaxFlow_2D";
            myDbCommand.Parameters.Add(myDbParamMaxFlow_2D);
            var myDbParamCouplingMethod_2D = myDbCommand.CreateParameter();
            myDbParamCouplingMethod_2D.ParameterName = "@CouplingMethod_2D";
            myDbCommand.Parameters.Add(myDbParamCouplingMethod_2D);
            var myDbParamOrificeCoef_2D = myDbCommand.CreateParameter();
            myDbParamOrificeCoef_2D.ParameterName = "@OrificeCoef_2D";
            myDbCommand.Parameters.Add(myDbParamOrificeCoef_2D);
            var myDbParamQdH_2D = myDbCommand.CreateParameter();
            myDbParamQdH_2D.ParameterName = "@QdH_2D";
            myDbCommand.Parameters.Add(myDbParamQdH_2D);
            var myDbParamInletArea_2D = myDbCommand.CreateParameter();
            myDbParamInletArea_2D.ParameterName = "@InletArea_2D";
            myDbCommand.Parameters.Add(myDbParamInletArea_2D);
            var myDbParamCrestWidth_2D = myDbCommand.CreateParameter();
            myDbParamCrestWidth_2D.ParameterName = "@CrestWidth_2D";
            myDbCommand.Parameters.Add(myDbParamCrestWidth_2D);

            // ScaleFactor_2D and Exponent_2D follow CrestWidth_2D in both the column list and the
            // VALUES list.
            var myDbParamScaleFactor_2D = myDbCommand.CreateParameter();
            myDbParamScaleFactor_2D.ParameterName = "@ScaleFactor_2D";
            myDbCommand.Parameters.Add(myDbParamScaleFactor_2D);

            var myDbParamExponent_2D = myDbCommand.CreateParameter();
            myDbParamExponent_2D.ParameterName = "@Exponent_2D";
            myDbCommand.Parameters.Add(myDbParamExponent_2D);

            // The infiltration values come next, in the same order as infiltrationno through
            // kfsbottom in the column list.
            var myDbParamInfiltrationNo = myDbCommand.CreateParameter();
            myDbParamInfiltrationNo.ParameterName = "@InfiltrationNo";
            myDbCommand.Parameters.Add(myDbParamInfiltrationNo);
            var myDbParamInitialWL = myDbCommand.CreateParameter();
            myDbParamInitialWL.ParameterName = "@InitialWL";
            myDbCommand.Parameters.Add(myDbParamInitialWL);
            var myDbParamInfConstValue = myDbCommand.CreateParameter();
            myDbParamInfConstValue.ParameterName = "@InfConstValue";
            myDbCommand.Parameters.Add(myDbParamInfConstValue);
            var myDbParamKfsSide = myDbCommand.CreateParameter();
            myDbParamKfsSide.ParameterName = "@KfsSide";
            myDbCommand.Parameters.Add(myDbParamKfsSide);
            var myDbParamPorosityFill = myDbCommand.CreateParameter();
            myDbParamPorosityFill.ParameterName = "@PorosityFill";
            myDbCommand.Parameters.Add(myDbParamPorosityFill);
            var myDbParamKfsBottomNo = myDbCommand.CreateParameter();
            myDbParamKfsBottomNo.ParameterName = "@KfsBottomNo";
            myDbCommand.Parameters.Add(myDbParamKfsBottomNo);
            var myDbParamKfsBottom = myDbCommand.CreateParameter();
            myDbParamKfsBottom.ParameterName = "@KfsBottom";
            myDbCommand.Parameters.Add(myDbParamKfsBottom);
            // DataSource, AssetName, SubModelNo, Description, Element_S and NetTypeNo are the last
            // plain columns before the geometry.
            var myDbParamDataSource = myDbCommand.CreateParameter();
            myDbParamDataSource.ParameterName = "@DataSource";
            myDbCommand.Parameters.Add(myDbParamDataSource);
            var myDbParamAssetName = myDbCommand.CreateParameter();
            myDbParamAssetName.ParameterName = "@AssetName";
            myDbCommand.Parameters.Add(myDbParamAssetName);
            var myDbParamSubModelNo = myDbCommand.CreateParameter();
            myDbParamSubModelNo.ParameterName = "@SubModelNo";
            myDbCommand.Parameters.Add(myDbParamSubModelNo);
            var myDbParamDescription = myDbCommand.CreateParameter();
            myDbParamDescription.ParameterName = "@Description";
            myDbCommand.Parameters.Add(myDbParamDescription);
            var myDbParamElement_S = myDbCommand.CreateParameter();
            myDbParamElement_S.ParameterName = "@Element_S";
            myDbCommand.Parameters.Add(myDbParamElement_S);
            var myDbParamNetTypeNo = myDbCommand.CreateParameter();
            myDbParamNetTypeNo.ParameterName = "@NetTypeNo";
            myDbCommand.Parameters.Add(myDbParamNetTypeNo);
            // @wkb is the one parameter not stored directly in a column. Its bytes are converted
            // by the geometry function together with SRID.
            var myDbParamWKB = myDbCommand.CreateParameter();
            myDbParamWKB.ParameterName = "@wkb";
            myDbCommand.Parameters.Add(myDbParamWKB);

            // Returned with all parameters empty. Values, including the WKB bytes, must be set
            // before the command is executed.
            return myDbCommand;
        }
        #endregion

        #endregion
    }
}
