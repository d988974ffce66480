/*
 * Writes cross-section rows (ms_CRSD, ms_ProcessedCRSD) and link rows (msm_Link) to the database
 * with parameterised INSERT statements on the shared DbConnection. Each table has a CreateCommand
 * that builds a reusable single-row statement whose named parameters are left empty. Each table
 * also has a MultiInsert that builds and runs one statement with a numbered VALUES tuple per
 * object, after stamping each object with the AltID of the current alternative from
 * _scenarioManager. The two cross-section tables add an Insert. It either fills and runs the
 * reusable command, or, when the object belongs to another alternative outside copy mode, marks
 * the existing record active through SetValueOfAlternative.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
        #region ms_CRSD

        /// <summary>
        /// Gets a command for insertion of a ms_CRSD object (without explicitely specifying values).
        /// </summary>
        /// <returns>
        /// The <see cref="IDbCommand"/>.
        /// </returns>
        public IDbCommand CreateCommand(ms_CRSD myms_CRSD)
        {
            // The command comes from the data source's connection and is only built here. None of
            // its parameter values are set, so the caller (such as Insert below) must assign every
            // value by name before executing it.
            IDbCommand command = DbConnection.CreateCommand();
            // The column list and the placeholder list must match position by position. The active
            // column is not a parameter but the literal 1, so every row written through this
            // command starts out active.
            command.CommandText = string.Format("INSERT INTO ms_CRSD (muid,altid,active,crsid,sqn,hx,wz) VALUES (@MUID,@AltID,1,@CrsId,@Sqn,@HX,@WZ);", GetGeomFromWKBFunction(), SRID, "geometry");
            // Parameters are registered by name only. Insert later finds them as
            // Parameters["@MUID"] and so on, so renaming one here without changing Insert makes
            // that lookup fail.
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@MUID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@AltID";
            command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@CrsId";
			command.Parameters.Add(parameter);
			// @Sqn, @HX and @WZ follow the same pattern as the key parameters: empty slots whose
			// names must equal the placeholders in the SQL text exactly, including case as written
			// there.
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Sqn";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@HX";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@WZ";
			command.Parameters.Add(parameter);
            // The returned command has not been executed. It is meant to be kept by the caller and
            // reused for many rows, with only the parameter values changing between executions.
            return command;
        }

        /// <summary>
        /// Inserts the specified ms_CRSD objects in one command.
        /// </summary>
        /// <param name="myms_CRSD">
        /// The ms_CRSD objects.
        /// </param>
        /// <param name="first">
        /// The first object.
        /// </param>
        /// <returns>
        /// The executed command, or null if there is nothing to insert.
        /// </returns>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_CRSD, ms_CRSD first)
        {
            // An empty sequence returns null before any command or SQL is built. This also
            // guarantees that the loop below appends at least one tuple, which the removal of the
            // trailing comma after the loop depends on.
            if (!myms_CRSD.Any()) return null;

            IDbCommand command = DbConnection.CreateCommand();
            StringBuilder sb = new StringBuilder();

            var altid = -1;
            // The AltID of the current ms_CRSD alternative replaces the -1 start value. Whenever
            // it is not -1 it is copied into every object below, so the rows go to the current
            // alternative whatever AltID the objects carried before.
            altid = _scenarioManager.GetCurrentAlternative("ms_CRSD").AltID;
            // Only the column list is fixed text. The VALUES part is assembled object by object,
            // so each object gets its own numbered set of parameters inside one statement.
            var q = "INSERT INTO ms_CRSD (muid,altid,active,crsid,sqn,hx,wz";
            sb.Append(q);
            sb.Append(") VALUES ");
            int counter = 0;
            foreach (IMUData temp in myms_CRSD)
            {
                // Each element must be an ms_CRSD. For any other type the as cast yields null, the
                // next member access on it throws, and the statement is never executed.
                var myms_CRSDloop = temp as ms_CRSD;
                if (altid != -1)
                {
                    // This changes the caller's object as well as the inserted value, so after the
                    // call each object reports the AltID it was stored under.
                    myms_CRSDloop.AltID = altid;
                }
                // The row counter becomes a suffix that keeps parameter names unique within the
                // one statement, and invariant culture keeps it plain digits. For example, the
                // third object (counter 2) produces the tuple
                // (@MUID2,@AltID2,1,@CrsId2,@Sqn2,@HX2,@WZ2).
                string countFormat = counter.ToString(CultureInfo.InvariantCulture);
                // Each tuple opens with the key placeholders and the literal 1 for active. Every
                // later Append adds one placeholder in column-list order and is paired with the
                // parameter created right after it, so the two must be changed together.
                sb.Append("(@MUID" + countFormat + ",@AltID" + countFormat + ",1");
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID" + countFormat;
                parameter.Value = myms_CRSDloop.MUID;
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID" + countFormat;
                parameter.Value = myms_CRSDloop.AltID;
                command.Parameters.Add(parameter);
				sb.Append(",@CrsId" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@CrsId" + countFormat;
				parameter.Value = myms_CRSDloop.CrsId;
				command.Parameters.Add(parameter);
				sb.Append(",@Sqn" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@Sqn" + countFormat;
				parameter.Value = myms_CRSDloop.Sqn;
				command.Parameters.Add(parameter);
				sb.Append(",@HX" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@HX" + countFormat;
				parameter.Value = myms_CRSDloop.HX;
				command.Parameters.Add(parameter);
				sb.Append(",@WZ" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@WZ" + countFormat;
				parameter.Value = myms_CRSDloop.WZ;
				command.Parameters.Add(parameter);
                // Every tuple ends with "),". The comma separates it from the next tuple and is
                // trimmed after the last one.
                sb.Append("),");
                counter++;
            }

            // Drops the comma after the final tuple. With two objects the text ends "...@WZ1),"
            // and becomes "...@WZ1)", giving one INSERT of two rows with six parameters each,
            // twelve in all.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // The whole batch runs as a single statement. A database error comes out of this call
            // as an exception, and then no command is returned.
            command.ExecuteNonQuery();
            // The command is returned already executed, with its text and all numbered parameters
            // still attached.
            return command;
        }
        
        /// <summary>
        /// Inserts the specified ms_CRSD object.
        /// </summary>
        /// <param name="command">
        /// The command. If null is suplied a new command is created.
        /// </param>
        /// <param name="myms_CRSD">
        /// The myms_CRSD.
        /// </param>
        /// <returns>
        /// true if successful
        /// </returns>
        public bool Insert(ms_CRSD myms_CRSD, ref IDbCommand command)
        {
            //if its the current alternative that we are editing, insert new data, else set active flag
            var altid = _scenarioManager.GetCurrentAlternative("ms_CRSD").AltID;
            // Two cases lead to a real insert: copy mode, where rows are written as they arrive,
            // and an object whose AltID equals the current alternative's. For example, with
            // current AltID 3, an object with AltID 3 is inserted, while one with AltID 1 outside
            // copy mode only gets its active flag set.
            if (_dbCopyMode || altid == myms_CRSD.AltID)
            {
                // The ref parameter lets one command serve a series of calls. The first call
                // passes null and receives a new command, and later calls pass that command back
                // so that only its values are replaced.
                if (command == null)
                {
                    command = this.CreateCommand(myms_CRSD);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_CRSD.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_CRSD.AltID;
                ((IDataParameter)command.Parameters["@CrsId"]).Value = myms_CRSD.CrsId;
                ((IDataParameter)command.Parameters["@Sqn"]).Value = myms_CRSD.Sqn;
                ((IDataParameter)command.Parameters["@HX"]).Value = myms_CRSD.HX;
                ((IDataParameter)command.Parameters["@WZ"]).Value = myms_CRSD.WZ;
                // Runs the single-row insert with the values just assigned. The command keeps
                // these values until the next call overwrites them.
                command.ExecuteNonQuery();
            }
            else
            {
                // No row is added here. The object's existing record in its own alternative, found
                // by MUID and the object's AltID, gets its Active field set to 1.
                SetValueOfAlternative("ms_CRSD", myms_CRSD.MUID, "Active", 1, myms_CRSD.AltID, null);
            }
            // Both branches reach this line, so the method returns true whenever it returns.
            // Failures surface as exceptions from the database calls, not as false.
            return true;
        }
        #endregion


        #region ms_ProcessedCRSD

        /// <summary>
        /// Gets a command for insertion of a ms_ProcessedCRSD object (without explicitely specifying values).
        /// </summary>
        /// <returns>
        /// The <see cref="IDbCommand"/>.
        /// </returns>
        public IDbCommand CreateCommand(ms_ProcessedCRSD myms_ProcessedCRSD)
        {
            // Built on the shared connection like the ms_CRSD command, with parameter slots but no
            // values. Insert for ms_ProcessedCRSD fills them by name.
            IDbCommand command = DbConnection.CreateCommand();
            // The column list and placeholder list pair up position by position: crsid with
            // @CrsId, level with @Level, and so on up to resistancefactor with @ResistanceFactor.
            // Active is again the literal 1.
            command.CommandText = string.Format("INSERT INTO ms_ProcessedCRSD (muid,altid,active,crsid,sqn,level,flowarea,radii,storagewidth,additionalsurfacearea,resistancefactor) VALUES (@MUID,@AltID,1,@CrsId,@Sqn,@Level,@FlowArea,@Radii,@StorageWidth,@AdditionalSurfaceArea,@ResistanceFactor);", GetGeomFromWKBFunction(), SRID, "geometry");
            // Each parameter name added below must equal a placeholder in the SQL text and a name
            // used by Insert. A mismatch leaves a placeholder unbound or makes the indexer lookup
            // in Insert fail.
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@MUID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@AltID";
            command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@CrsId";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Sqn";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Level";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@FlowArea";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@Radii";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@StorageWidth";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@AdditionalSurfaceArea";
			command.Parameters.Add(parameter);
			parameter = command.CreateParameter();
			parameter.ParameterName = "@ResistanceFactor";
			command.Parameters.Add(parameter);
            // Returned unexecuted, for reuse across many Insert calls.
            return command;
        }

        /// <summary>
        /// Inserts the specified ms_ProcessedCRSD objects in one command.
        /// </summary>
        /// <param name="myms_ProcessedCRSD">
        /// The ms_ProcessedCRSD objects.
        /// </param>
        /// <param name="first">
        /// The first object.
        /// </param>
        /// <returns>
        /// The executed command, or null if there is nothing to insert.
        /// </returns>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_ProcessedCRSD, ms_ProcessedCRSD first)
        {
            // An empty input yields null with no database work. A non-empty input ensures that at
            // least one tuple is written before the final comma is trimmed.
            if (!myms_ProcessedCRSD.Any()) return null;

            IDbCommand command = DbConnection.CreateCommand();
            StringBuilder sb = new StringBuilder();

            var altid = -1;
            // The current alternative for ms_ProcessedCRSD is looked up separately from ms_CRSD,
            // so the two tables can point at different alternatives. Unless it is -1, its AltID
            // overrides each object's own.
            altid = _scenarioManager.GetCurrentAlternative("ms_ProcessedCRSD").AltID;
            // Fixed column text. The tuples appended in the loop must list their placeholders in
            // exactly this order.
            var q = "INSERT INTO ms_ProcessedCRSD (muid,altid,active,crsid,sqn,level,flowarea,radii,storagewidth,additionalsurfacearea,resistancefactor";
            sb.Append(q);
            sb.Append(") VALUES ");
            int counter = 0;
            foreach (IMUData temp in myms_ProcessedCRSD)
            {
                // Elements must be ms_ProcessedCRSD objects. Any other type becomes null here and
                // the loop throws on the next member access, before anything is executed.
                var myms_ProcessedCRSDloop = temp as ms_ProcessedCRSD;
                if (altid != -1)
                {
                    // The override is written back into the caller's object, so its AltID
                    // afterwards matches the stored row.
                    myms_ProcessedCRSDloop.AltID = altid;
                }
                // The counter suffix separates the parameters of different rows. For example, row
                // 0 binds @Level0 and row 1 binds @Level1, both in the same statement.
                string countFormat = counter.ToString(CultureInfo.InvariantCulture);
                // Each tuple starts with MUID, AltID and the literal 1 for active. The eight value
                // columns follow in column-list order, each appended placeholder paired with a
                // parameter named identically.
                sb.Append("(@MUID" + countFormat + ",@AltID" + countFormat + ",1");
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID" + countFormat;
                parameter.Value = myms_ProcessedCRSDloop.MUID;
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID" + countFormat;
                parameter.Value = myms_ProcessedCRSDloop.AltID;
                command.Parameters.Add(parameter);
				sb.Append(",@CrsId" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@CrsId" + countFormat;
				parameter.Value = myms_ProcessedCRSDloop.CrsId;
				command.Parameters.Add(parameter);
				sb.Append(",@Sqn" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@Sqn" + countFormat;
				parameter.Value = myms_ProcessedCRSDloop.Sqn;
				command.Parameters.Add(parameter);
				sb.Append(",@Level" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@Level" + countFormat;
				parameter.Value = myms_ProcessedCRSDloop.Level;
				command.Parameters.Add(parameter);
				sb.Append(",@FlowArea" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@FlowArea" + countFormat;
				parameter.Value = myms_ProcessedCRSDloop.FlowArea;
				command.Parameters.Add(parameter);
				sb.Append(",@Radii" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@Radii" + countFormat;
				parameter.Value = myms_ProcessedCRSDloop.Radii;
				command.Parameters.Add(parameter);
				sb.Append(",@StorageWidth" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@StorageWidth" + countFormat;
				parameter.Value = myms_ProcessedCRSDloop.StorageWidth;
				command.Parameters.Add(parameter);
				sb.Append(",@AdditionalSurfaceArea" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@AdditionalSurfaceArea" + countFormat;
				parameter.Value = myms_ProcessedCRSDloop.AdditionalSurfaceArea;
				command.Parameters.Add(parameter);
				sb.Append(",@ResistanceFactor" + countFormat);
				parameter = command.CreateParameter();
				parameter.ParameterName = "@ResistanceFactor" + countFormat;
				parameter.Value = myms_ProcessedCRSDloop.ResistanceFactor;
				command.Parameters.Add(parameter);
                // Closes this row's tuple. The comma is for a following tuple and is removed after
                // the loop if none follows.
                sb.Append("),");
                counter++;
            }

            // Trims the single trailing comma. For three objects the text ends
            // "...@ResistanceFactor2)" after trimming, with eleven parameters per row and
            // thirty-three in total.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // One statement inserts all rows. Any database error propagates from here.
            command.ExecuteNonQuery();
            return command;
        }
        
        /// <summary>
        /// Inserts the specified ms_ProcessedCRSD object.
        /// </summary>
        /// <param name="command">
        /// The command. If null is suplied a new command is created.
        /// </param>
        /// <param name="myms_ProcessedCRSD">
        /// The myms_ProcessedCRSD.
        /// </param>
        /// <returns>
        /// true if successful
        /// </returns>
        public bool Insert(ms_ProcessedCRSD myms_ProcessedCRSD, ref IDbCommand command)
        {
            //if its the current alternative that we are editing, insert new data, else set active flag
            var altid = _scenarioManager.GetCurrentAlternative("ms_ProcessedCRSD").AltID;
            // The object is inserted when copy mode is on or when its AltID is the current
            // alternative's. Otherwise the existing record is only reactivated.
            if (_dbCopyMode || altid == myms_ProcessedCRSD.AltID)
            {
                // A null command means this is the first call of a series. The new command is
                // handed back through the ref parameter for the caller to pass in next time.
                if (command == null)
                {
                    command = this.CreateCommand(myms_ProcessedCRSD);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_ProcessedCRSD.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_ProcessedCRSD.AltID;
                ((IDataParameter)command.Parameters["@CrsId"]).Value = myms_ProcessedCRSD.CrsId;
                ((IDataParameter)command.Parameters["@Sqn"]).Value = myms_ProcessedCRSD.Sqn;
                ((IDataParameter)command.Parameters["@Level"]).Value = myms_ProcessedCRSD.Level;
                ((IDataParameter)command.Parameters["@FlowArea"]).Value = myms_ProcessedCRSD.FlowArea;
                ((IDataParameter)command.Parameters["@Radii"]).Value = myms_ProcessedCRSD.Radii;
                ((IDataParameter)command.Parameters["@StorageWidth"]).Value = myms_ProcessedCRSD.StorageWidth;
                ((IDataParameter)command.Parameters["@AdditionalSurfaceArea"]).Value = myms_ProcessedCRSD.AdditionalSurfaceArea;
                ((IDataParameter)command.Parameters["@ResistanceFactor"]).Value = myms_ProcessedCRSD.ResistanceFactor;
                // Executes the reusable insert for this one object, after all ten values were
                // assigned by parameter name.
                command.ExecuteNonQuery();
            }
            else
            {
                // Sets Active to 1 on the record identified by the object's MUID within the
                // object's own alternative, without inserting new data.
                SetValueOfAlternative("ms_ProcessedCRSD", myms_ProcessedCRSD.MUID, "Active", 1, myms_ProcessedCRSD.AltID, null);
            }
            // Returns true on both paths. Errors are only reported by exceptions.
            return true;
        }
        #endregion


        #region msm_Link

        public IDbCommand CreateCommand(msm_Link mymsm_Link)
        {
            IDbCommand command = DbConnection.CreateCommand();
            // The last column, {2}, receives {0}(@wkb, {1}). The SRID is written into the SQL text
            // as a literal rather than bound as a parameter, while the geometry bytes stay a
            // parameter.
            command.CommandText = string.Format(
                "INSERT INTO msm_Link (muid,altid,active,_fromnodeid,_tonodeid,maxdx,typeno,description,length,uplevel,dwlevel,width,height,diameter,crsid,topographyid,materialid,frictypeno,fricno,manning,rough,hwcoef,pmapprno,nonreturnno,slot,slotno,grid,gridno,manbott,mantop,manexp,regulationtypeno,functionid,controlnodeaid,controlnodebid,flowregno,datasource,assetname,element_s,nettypeno,enabled,{2}) VALUES (@MUID,@AltID,1,@_FromNodeID,@_ToNodeID,@MaxDx,@TypeNo,@Description,@Length,@UpLevel,@DwLevel,@Width,@Height,@Diameter,@CrsID,@TopographyID,@MaterialID,@FricTypeNo,@FricNo,@Manning,@Rough,@HWCoef,@PMApprNo,@NonReturnNo,@Slot,@SlotNo,@Grid,@GridNo,@ManBott,@ManTop,@ManExp,@RegulationTypeNo,@FunctionID,@ControlNodeAID,@ControlNodeBID,@FlowRegNo,@DataSource,@AssetName,@Element_S,@NetTypeNo,@Enabled, {0}(@wkb, {1}));",
                this.GetGeomFromWKBFunction(), this.SRID, "geometry");
            // Parameters are added in the same order as their placeholders appear, one per value
            // column, ending with @wkb. Only the names are set here.
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@MUID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@AltID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@_FromNodeID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@_ToNodeID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@MaxDx";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@TypeNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Description";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Length";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@UpLevel";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@DwLevel";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Width";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Height";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Diameter";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@CrsID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@TopographyID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@MaterialID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@FricTypeNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@FricNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Manning";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Rough";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@HWCoef";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@PMApprNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@NonReturnNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Slot";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@SlotNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Grid";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@GridNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ManBott";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ManTop";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ManExp";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@RegulationTypeNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@FunctionID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ControlNodeAID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ControlNodeBID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@FlowRegNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@DataSource";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@AssetName";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Element_S";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@NetTypeNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Enabled";
            command.Parameters.Add(parameter);
            // @wkb carries the link geometry as well-known binary. It is the argument to the
            // conversion function in the SQL text, not a column of its own.
            parameter = command.CreateParameter();
            parameter.ParameterName = "@wkb";
            command.Parameters.Add(parameter);
            // Returned unexecuted. The caller sets the values and runs it, and can reuse it for
            // further links.
            return command;
        }

        /// <summary>
        /// Writes many links in one INSERT, building a numbered tuple per object the same way as
        /// the cross-section tables. Each tuple also ends with a geometry built from that object's
        /// GeometryWKB. An empty sequence returns null, and otherwise the executed command is
        /// returned.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_Link, msm_Link first)
        {
            if (!mymsm_Link.Any()) return null;

            IDbCommand command = DbConnection.CreateCommand();
            // The geometry column name is appended once to the column list. It must stay the last
            // column, because each tuple ends with the geometry expression.
            string geomname = "geometry";
            StringBuilder sb = new StringBuilder();

            var altid = -1;
            // The current msm_Link alternative is used for every row. Unless its AltID is -1, it
            // overwrites the AltID of each object in the loop, including the caller's copies.
            altid = _scenarioManager.GetCurrentAlternative("msm_Link").AltID;
            var q = "INSERT INTO msm_Link (muid,altid,active,_fromnodeid,_tonodeid,maxdx,typeno,description,length,uplevel,dwlevel,width,height,diameter,crsid,topographyid,materialid,frictypeno,fricno,manning,rough,hwcoef,pmapprno,nonreturnno,slot,slotno,grid,gridno,manbott,mantop,manexp,regulationtypeno,functionid,controlnodeaid,controlnodebid,flowregno,datasource,assetname,element_s,nettypeno,enabled";
            sb.Append(q);
            // Closes the column list with the geometry column, so every tuple must supply a
            // geometry value as its last item.
            sb.Append("," + geomname + ") VALUES ");
            int counter = 0;
            foreach (IMUData temp in mymsm_Link)
            {
                // Elements must be msm_Link objects. Any other type becomes null and the loop
                // throws on the next member access, before the statement runs.
                var mymsm_Linkloop = temp as msm_Link;
                if (altid != -1)
                {
                    mymsm_Linkloop.AltID = altid;
                }
                // The suffix keeps the names of this row's parameters apart from those of other
                // rows, for example @_FromNodeID0 and @_FromNodeID1.
                string countFormat = counter.ToString(CultureInfo.InvariantCulture);
                // Each tuple starts with MUID, AltID and the literal 1 for active. The appended
                // placeholders then follow the column list in order, from _fromnodeid to enabled.
                sb.Append("(@MUID" + countFormat + ",@AltID" + countFormat + ",1");
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID" + countFormat;
                parameter.Value = mymsm_Linkloop.MUID;
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID" + countFormat;
                parameter.Value = mymsm_Linkloop.AltID;
                command.Parameters.Add(parameter);
                sb.Append(",@_FromNodeID" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@_FromNodeID" + countFormat;
                parameter.Value = mymsm_Linkloop._FromNodeID;
                command.Parameters.Add(parameter);
                sb.Append(",@_ToNodeID" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@_ToNodeID" + countFormat;
                parameter.Value = mymsm_Linkloop._ToNodeID;
                command.Parameters.Add(parameter);
                sb.Append(",@MaxDx" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@MaxDx" + countFormat;
                parameter.Value = mymsm_Linkloop.MaxDx;
                command.Parameters.Add(parameter);
                sb.Append(",@TypeNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TypeNo" + countFormat;
                parameter.Value = mymsm_Linkloop.TypeNo;
                command.Parameters.Add(parameter);
                sb.Append(",@Description" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Description" + countFormat;
                parameter.Value = mymsm_Linkloop.Description;
                command.Parameters.Add(parameter);
                sb.Append(",@Length" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Length" + countFormat;
                parameter.Value = mymsm_Linkloop.Length;
                command.Parameters.Add(parameter);
                sb.Append(",@UpLevel" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@UpLevel" + countFormat;
                parameter.Value = mymsm_Linkloop.UpLevel;
                command.Parameters.Add(parameter);
                sb.Append(",@DwLevel" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DwLevel" + countFormat;
                parameter.Value = mymsm_Linkloop.DwLevel;
                command.Parameters.Add(parameter);
                sb.Append(",@Width" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Width" + countFormat;
                parameter.Value = mymsm_Linkloop.Width;
                command.Parameters.Add(parameter);
                sb.Append(",@Height" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Height" + countFormat;
                parameter.Value = mymsm_Linkloop.Height;
                command.Parameters.Add(parameter);
                sb.Append(",@Diameter" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Diameter" + countFormat;
                parameter.Value = mymsm_Linkloop.Diameter;
                command.Parameters.Add(parameter);
                sb.Append(",@CrsID" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@CrsID" + countFormat;
                parameter.Value = mymsm_Linkloop.CrsID;
                command.Parameters.Add(parameter);
                sb.Append(",@TopographyID" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TopographyID" + countFormat;
                parameter.Value = mymsm_Linkloop.TopographyID;
                command.Parameters.Add(parameter);
                sb.Append(",@MaterialID" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@MaterialID" + countFormat;
                parameter.Value = mymsm_Linkloop.MaterialID;
                command.Parameters.Add(parameter);
                sb.Append(",@FricTypeNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@FricTypeNo" + countFormat;
                parameter.Value = mymsm_Linkloop.FricTypeNo;
                command.Parameters.Add(parameter);
                sb.Append(",@FricNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@FricNo" + countFormat;
                parameter.Value = mymsm_Linkloop.FricNo;
                command.Parameters.Add(parameter);
                sb.Append(",@Manning" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Manning" + countFormat;
                parameter.Value = mymsm_Linkloop.Manning;
                command.Parameters.Add(parameter);
                sb.Append(",@Rough" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Rough" + countFormat;
                parameter.Value = mymsm_Linkloop.Rough;
                command.Parameters.Add(parameter);
                sb.Append(",@HWCoef" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@HWCoef" + countFormat;
                parameter.Value = mymsm_Linkloop.HWCoef;
                command.Parameters.Add(parameter);
                sb.Append(",@PMApprNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@PMApprNo" + countFormat;
                parameter.Value = mymsm_Linkloop.PMApprNo;
                command.Parameters.Add(parameter);
                sb.Append(",@NonReturnNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@NonReturnNo" + countFormat;
                parameter.Value = mymsm_Linkloop.NonReturnNo;
                command.Parameters.Add(parameter);
                sb.Append(",@Slot" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Slot" + countFormat;
                parameter.Value = mymsm_Linkloop.Slot;
                command.Parameters.Add(parameter);
                sb.Append(",@SlotNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@SlotNo" + countFormat;
                parameter.Value = mymsm_Linkloop.SlotNo;
                command.Parameters.Add(parameter);
                sb.Append(",@Grid" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Grid" + countFormat;
                parameter.Value = mymsm_Linkloop.Grid;
                command.Parameters.Add(parameter);
                sb.Append(",@GridNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@GridNo" + countFormat;
                parameter.Value = mymsm_Linkloop.GridNo;
                command.Parameters.Add(parameter);
                sb.Append(",@ManBott" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@ManBott" + countFormat;
                parameter.Value = mymsm_Linkloop.ManBott;
                command.Parameters.Add(parameter);
                sb.Append(",@ManTop" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@ManTop" + countFormat;
                parameter.Value = mymsm_Linkloop.ManTop;
                command.Parameters.Add(parameter);
                sb.Append(",@ManExp" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@ManExp" + countFormat;
                parameter.Value = mymsm_Linkloop.ManExp;
                command.Parameters.Add(parameter);
                sb.Append(",@RegulationTypeNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@RegulationTypeNo" + countFormat;
                parameter.Value = mymsm_Linkloop.RegulationTypeNo;
                command.Parameters.Add(parameter);
                sb.Append(",@FunctionID" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@FunctionID" + countFormat;
                parameter.Value = mymsm_Linkloop.FunctionID;
                command.Parameters.Add(parameter);
                sb.Append(",@ControlNodeAID" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@ControlNodeAID" + countFormat;
                parameter.Value = mymsm_Linkloop.ControlNodeAID;
                command.Parameters.Add(parameter);
                sb.Append(",@ControlNodeBID" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@ControlNodeBID" + countFormat;
                parameter.Value = mymsm_Linkloop.ControlNodeBID;
                command.Parameters.Add(parameter);
                sb.Append(",@FlowRegNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@FlowRegNo" + countFormat;
                parameter.Value = mymsm_Linkloop.FlowRegNo;
                command.Parameters.Add(parameter);
                sb.Append(",@DataSource" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DataSource" + countFormat;
                parameter.Value = mymsm_Linkloop.DataSource;
                command.Parameters.Add(parameter);
                sb.Append(",@AssetName" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AssetName" + countFormat;
                parameter.Value = mymsm_Linkloop.AssetName;
                command.Parameters.Add(parameter);
                sb.Append(",@Element_S" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Element_S" + countFormat;
                parameter.Value = mymsm_Linkloop.Element_S;
                command.Parameters.Add(parameter);
                sb.Append(",@NetTypeNo" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@NetTypeNo" + countFormat;
                parameter.Value = mymsm_Linkloop.NetTypeNo;
                command.Parameters.Add(parameter);
                sb.Append(",@Enabled" + countFormat);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Enabled" + countFormat;
                parameter.Value = mymsm_Linkloop.Enabled;
                command.Parameters.Add(parameter);
                // The geometry bytes are bound as a numbered parameter like the other values.
                // Their placeholder is appended only after this parameter, inside the conversion
                // function call.
                parameter = command.CreateParameter();
                parameter.ParameterName = "@wkb" + countFormat;
                parameter.Value = mymsm_Linkloop.GeometryWKB;
                command.Parameters.Add(parameter);
                // The geometry placeholder goes through the conversion function with the SRID
                // written as a literal. The first ")" closes the function call, the second closes
                // the tuple, and the comma separates the tuples. For example, counter 3 appends ",
                // F(@wkb3, S))," where F and S are the function name and SRID of this data source.
                sb.Append(String.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), countFormat, SRID));
                counter++;
            }

            // Removes the comma after the last tuple. At least one tuple exists because empty
            // input returned at the top.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // The whole set of links is inserted by this one execution, and any database error
            // propagates from it.
            command.ExecuteNonQuery();
            return command;
        }
        
        #endregion


    }
}
