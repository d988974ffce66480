/*
 * Writes rows into five tables (m_Station, m_StationCon, m_Measurement, msm_ECOLABTemplate and
 * msm_ECOLABComponent) through the shared DbConnection, using matching overloads of MultiInsert
 * and Insert per table, plus CreateCommand overloads that build the single-row statements Insert
 * reuses. Insert fills a named-parameter command from one object and runs it, handing the command
 * back through ref so later calls skip rebuilding it. MultiInsert builds one INSERT with a VALUES
 * group per object, suffixing every parameter name with the row index, and executes it once. Both
 * paths read the scenario manager's current alternative for the table. Geometry tables pass WKB
 * bytes through the SQL function from GetGeomFromWKBFunction with SRID.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using Microsoft.Practices.CompositeUI;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
        #region Insert / Update / Delete

        /// <summary>
        /// Inserts all given stations with one statement and returns the executed command, or null
        /// for an empty sequence. Each item is cast to m_Station, and its AltID is overwritten with
        /// the current alternative's id, so the caller's objects are changed as a side effect. The
        /// command text and its parameter collection grow together inside the loop, so every
        /// placeholder appended to the text has a matching parameter added to cmd.Parameters.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_Station, m_Station first)
        {
            // Returning before anything is built matters: with no rows, the trailing-comma removal
            // below would cut the space after "VALUES" and leave an INSERT with no value groups.
            if (!mym_Station.Any())
                return null;

            // A single command carries every row, so each row adds 13 parameters. For 100 stations
            // the statement holds 1300 parameters.
            IDbCommand cmd = DbConnection.CreateCommand();
            string geomLetters = "geometry";

            var stringBuilder = new StringBuilder();

            // -1 only marks "no override". The value is replaced at once by the current
            // alternative's AltID, and any id other than -1 is then written onto every item.
            int targetAltId = -1;
            targetAltId = _scenarioManager.GetCurrentAlternative("m_Station").AltID;

            // The column order here must match the order of placeholders appended per row: muid,
            // altid, the literal active value, then the twelve parameters and the geometry
            // expression, 14 values in all.
            string values = "INSERT INTO m_Station (muid,altid,active,locationtype,locationid,chainage,bottomlevel,datasource,assetname,submodelno,description,element_s,nettypeno";
            stringBuilder.Append(values);

            stringBuilder.Append("," + geomLetters + ") VALUES ");
            int i = 0;
            // Row index i runs 0, 1, 2 and so on, and becomes the suffix that keeps parameter
            // names unique across rows in the one statement.
            foreach (IMUData muData in mym_Station)
            {
                var val = muData as m_Station;
                // Stamping the target alternative here means the AltID parameter below carries the
                // current alternative, not the value the object arrived with.
                if (targetAltId != -1)
                    val.AltID = targetAltId;

                // The invariant culture keeps the suffix a plain digit string, so the name written
                // into the SQL text (such as @MUID12) matches the parameter name exactly.
                string tmp = i.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // Each row opens its value group with MUID and AltID parameters and a literal 1
                // for the active column. The group is closed by the geometry expression at the end
                // of the iteration.
                stringBuilder.Append("(@MUID" + tmp +
                                     ",@AltID" + tmp + ",1");

                IDbDataParameter createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@MUID" + tmp;
                createParameter.Value = val.MUID;
                cmd.Parameters.Add(createParameter);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@AltID" + tmp;
                createParameter.Value = val.AltID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@LocationType" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@LocationType" + tmp;
                createParameter.Value = val.LocationType;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@LocationID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@LocationID" + tmp;
                createParameter.Value = val.LocationID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@Chainage" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@Chainage" + tmp;
                createParameter.Value = val.Chainage;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@BottomLevel" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@BottomLevel" + tmp;
                createParameter.Value = val.BottomLevel;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@DataSource" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@DataSource" + tmp;
                createParameter.Value = val.DataSource;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@AssetName" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@AssetName" + tmp;
                createParameter.Value = val.AssetName;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@SubModelNo" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@SubModelNo" + tmp;
                createParameter.Value = val.SubModelNo;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@Description" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@Description" + tmp;
                createParameter.Value = val.Description;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@Element_S" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@Element_S" + tmp;
                createParameter.Value = val.Element_S;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@NetTypeNo" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@NetTypeNo" + tmp;
                createParameter.Value = val.NetTypeNo;
                cmd.Parameters.Add(createParameter);

                // The WKB bytes are bound as a parameter. The text only references @wkb inside the
                // geometry function call appended next, so this parameter has no plain placeholder
                // of its own.
                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@wkb" + tmp;
                createParameter.Value = val.GeometryWKB;
                cmd.Parameters.Add(createParameter);

                // Closes the row's group and adds a trailing comma. For row 0 this appends ",
                // F(@wkb0, S))," where F is the name returned by GetGeomFromWKBFunction and S is
                // SRID. The extra ')' ends the value group begun with "(@MUID0".
                stringBuilder.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), tmp, SRID));

                i++;
            }

            // remove the last ','
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            // By now the text reads "INSERT INTO m_Station (...,geometry) VALUES (...),(...)" with
            // the comma after the last group already removed.
            cmd.CommandText = stringBuilder.ToString();
            // All rows go to the database in one round trip. If any row fails, the exception
            // propagates and the command is not returned.
            cmd.ExecuteNonQuery();
            return cmd;
        }

        /// <summary>
        /// Inserts one station and always returns true when no exception occurs. A null command
        /// makes CreateCommand(m_Station) build one, and the ref parameter hands it back so the
        /// caller can pass it into later calls. In copy mode, or when the station already belongs
        /// to the current alternative, the row is inserted. Otherwise no row is written, and the
        /// Active column is set to 1 for that MUID under the station's own AltID.
        /// </summary>
        public bool Insert(m_Station mym_Station, ref IDbCommand command)
        {
            // Unlike MultiInsert, this path never rewrites the object's AltID. It only compares
            // the object's AltID with the current alternative to choose between inserting and
            // activating.
            int targetAltId = _scenarioManager.GetCurrentAlternative("m_Station").AltID;

            if (_dbCopyMode || targetAltId == mym_Station.AltID)
            {
                // Parameters are then looked up by name on the reused command. The names must
                // match those CreateCommand registered, and each call overwrites all values, so
                // nothing carries over from the previous station.
                if (command == null)
                    command = CreateCommand(mym_Station);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mym_Station.MUID;
                                ((IDataParameter)command.Parameters["@AltID"]).Value = mym_Station.AltID;
                                ((IDataParameter)command.Parameters["@LocationType"]).Value = mym_Station.LocationType;
                                ((IDataParameter)command.Parameters["@LocationID"]).Value = mym_Station.LocationID;
                                ((IDataParameter)command.Parameters["@Chainage"]).Value = mym_Station.Chainage;
                                ((IDataParameter)command.Parameters["@BottomLevel"]).Value = mym_Station.BottomLevel;
                                ((IDataParameter)command.Parameters["@DataSource"]).Value = mym_Station.DataSource;
                                ((IDataParameter)command.Parameters["@AssetName"]).Value = mym_Station.AssetName;
                                ((IDataParameter)command.Parameters["@SubModelNo"]).Value = mym_Station.SubModelNo;
                                ((IDataParameter)command.Parameters["@Description"]).Value = mym_Station.Description;
                                ((IDataParameter)command.Parameters["@Element_S"]).Value = mym_Station.Element_S;
                                ((IDataParameter)command.Parameters["@NetTypeNo"]).Value = mym_Station.NetTypeNo;
                
                ((IDataParameter)command.Parameters["@wkb"]).Value = mym_Station.GeometryWKB;

                // Runs the single-row insert with the values just assigned. The command stays open
                // for reuse, and the caller holds it through the ref argument.
                command.ExecuteNonQuery();
            }
            else
            {
                // For an object from another alternative, only its Active column is set to 1,
                // keyed by table name, MUID and the object's AltID. No insert is run.
                SetValueOfAlternative("m_Station", mym_Station.MUID, "Active", 1, mym_Station.AltID,
                                      null);
            }

            return true;
        }

        public IDbCommand CreateCommand(m_StationCon mym_StationCon)
        {
            IDbCommand cmd = DbConnection.CreateCommand();
            cmd.CommandText =
                string.Format(
                    "INSERT INTO m_StationCon (muid,altid,active,stationid,locationid,{2}) VALUES (@MUID,@AltID,1,@StationId,@LocationId, {0}(@wkb, {1}));",
                    GetGeomFromWKBFunction(), SRID, "geometry");

            // Each parameter is only named here. Its Value stays unset until Insert assigns it, so
            // running this command before Insert fills it would send unset values.
            IDbDataParameter createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@MUID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@AltID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@StationId";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@LocationId";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@wkb";
            cmd.Parameters.Add(createParameter);

            // The caller owns the returned command. Insert keeps it through its ref parameter for
            // the next row.
            return cmd;
        }

        /// <summary>
        /// Multi-row insert for station connections, following the same pattern as the m_Station
        /// overload with five parameters per row: MUID, AltID, StationId, LocationId and the WKB
        /// bytes. For 3 items the statement has 15 parameters and three value groups. An empty
        /// sequence returns null without building or running anything.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_StationCon, m_StationCon first)
        {
            if (!mym_StationCon.Any())
                return null;

            IDbCommand cmd = DbConnection.CreateCommand();
            string geomLetters = "geometry";

            var stringBuilder = new StringBuilder();

            int targetAltId = -1;
            // If the current alternative reports an AltID other than -1, it replaces each item's
            // AltID, changing the passed-in objects.
            targetAltId = _scenarioManager.GetCurrentAlternative("m_StationCon").AltID;

            // The six columns map to the per-row values in order: two parameters, literal 1 for
            // active, StationId, LocationId, then the geometry expression.
            string values = "INSERT INTO m_StationCon (muid,altid,active,stationid,locationid";
            stringBuilder.Append(values);

            stringBuilder.Append("," + geomLetters + ") VALUES ");
            int i = 0;
            foreach (IMUData muData in mym_StationCon)
            {
                // Each item is treated as an m_StationCon. The row index below keeps names such as
                // @StationId0 and @StationId1 distinct.
                var val = muData as m_StationCon;
                if (targetAltId != -1)
                    val.AltID = targetAltId;

                string tmp = i.ToString(System.Globalization.CultureInfo.InvariantCulture);

                stringBuilder.Append("(@MUID" + tmp +
                                     ",@AltID" + tmp + ",1");

                IDbDataParameter createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@MUID" + tmp;
                createParameter.Value = val.MUID;
                cmd.Parameters.Add(createParameter);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@AltID" + tmp;
                createParameter.Value = val.AltID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@StationId" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@StationId" + tmp;
                createParameter.Value = val.StationId;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@LocationId" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@LocationId" + tmp;
                createParameter.Value = val.LocationId;
                cmd.Parameters.Add(createParameter);

                // The WKB parameter is referenced only inside the geometry function call appended
                // on the next line.
                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@wkb" + tmp;
                createParameter.Value = val.GeometryWKB;
                cmd.Parameters.Add(createParameter);

                // For row 1 this appends ", F(@wkb1, S))," where F comes from
                // GetGeomFromWKBFunction and S is SRID. The final ')' closes the row's value
                // group, and the comma is trimmed after the loop for the last row.
                stringBuilder.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), tmp, SRID));

                i++;
            }

            // remove the last ','
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            // Text and parameters are complete at this point, and the statement executes once for
            // all rows.
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
            return cmd;
        }

        /// <summary>
        /// Single-row counterpart for m_StationCon, and it always returns true unless an exception
        /// occurs. With a null command it calls CreateCommand(m_StationCon) above and hands the
        /// result back through ref. Values are then assigned by the five parameter names that
        /// CreateCommand registered.
        /// </summary>
        public bool Insert(m_StationCon mym_StationCon, ref IDbCommand command)
        {
            int targetAltId = _scenarioManager.GetCurrentAlternative("m_StationCon").AltID;

            // The row is written only in copy mode or when its AltID equals the current
            // alternative's AltID. For example, with current AltID 2 and an object carrying AltID
            // 1, the else branch runs instead.
            if (_dbCopyMode || targetAltId == mym_StationCon.AltID)
            {
                if (command == null)
                    command = CreateCommand(mym_StationCon);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mym_StationCon.MUID;
                                ((IDataParameter)command.Parameters["@AltID"]).Value = mym_StationCon.AltID;
                                ((IDataParameter)command.Parameters["@StationId"]).Value = mym_StationCon.StationId;
                                ((IDataParameter)command.Parameters["@LocationId"]).Value = mym_StationCon.LocationId;
                
                ((IDataParameter)command.Parameters["@wkb"]).Value = mym_StationCon.GeometryWKB;

                // Executes with the freshly assigned values. The same command object is reused for
                // the next call.
                command.ExecuteNonQuery();
            }
            else
            {
                // No row is inserted on this branch. The existing entry for this MUID under the
                // object's AltID gets Active set to 1.
                SetValueOfAlternative("m_StationCon", mym_StationCon.MUID, "Active", 1, mym_StationCon.AltID,
                                      null);
            }

            return true;
        }

        /// <summary>
        /// Builds the reusable single-row insert for m_Measurement. This table has no geometry
        /// column, so the SQL carries only five named parameters plus the literal active value 1.
        /// As with the other builders, the parameters get no values here.
        /// </summary>
        public IDbCommand CreateCommand(m_Measurement mym_Measurement)
        {
            IDbCommand cmd = DbConnection.CreateCommand();
            // The command text contains no format placeholders, so string.Format returns it
            // unchanged.
            cmd.CommandText =
                string.Format(
                    "INSERT INTO m_Measurement (muid,altid,active,measurementstationid,tsfilename,tsitemname) VALUES (@MUID,@AltID,1,@MeasurementStationID,@TSFileName,@TSItemName);",
                    GetGeomFromWKBFunction(), SRID, "geometry");

            // Parameter names must match those Insert(m_Measurement) looks up, letter for letter.
            IDbDataParameter createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@MUID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@AltID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@MeasurementStationID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@TSFileName";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@TSItemName";
            cmd.Parameters.Add(createParameter);

            return cmd;
        }

        /// <summary>
        /// Multi-row insert for measurements. Each row adds five parameters (MUID, AltID,
        /// MeasurementStationID, TSFileName, TSItemName) and there is no geometry. An empty
        /// sequence returns null, and a non-empty one runs a single statement and returns the
        /// executed command.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_Measurement, m_Measurement first)
        {
            if (!mym_Measurement.Any())
                return null;

            IDbCommand cmd = DbConnection.CreateCommand();

            var stringBuilder = new StringBuilder();

            int targetAltId = -1;
            // A result other than -1 overwrites AltID on every item, so the caller's objects end
            // up in the current alternative.
            targetAltId = _scenarioManager.GetCurrentAlternative("m_Measurement").AltID;

            string values = "INSERT INTO m_Measurement (muid,altid,active,measurementstationid,tsfilename,tsitemname";
            stringBuilder.Append(values);

            // With no geometry column, the column list closes right after tsitemname, and each row
            // group closes with a plain ")," further down.
            stringBuilder.Append(") VALUES ");
            int i = 0;
            foreach (IMUData muData in mym_Measurement)
            {
                var val = muData as m_Measurement;
                if (targetAltId != -1)
                    val.AltID = targetAltId;

                string tmp = i.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // For row 0 the group starts "(@MUID0,@AltID0,1", and the three measurement
                // parameters are appended after it.
                stringBuilder.Append("(@MUID" + tmp +
                                     ",@AltID" + tmp + ",1");

                IDbDataParameter createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@MUID" + tmp;
                createParameter.Value = val.MUID;
                cmd.Parameters.Add(createParameter);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@AltID" + tmp;
                createParameter.Value = val.AltID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@MeasurementStationID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@MeasurementStationID" + tmp;
                createParameter.Value = val.MeasurementStationID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@TSFileName" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@TSFileName" + tmp;
                createParameter.Value = val.TSFileName;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@TSItemName" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@TSItemName" + tmp;
                createParameter.Value = val.TSItemName;
                cmd.Parameters.Add(createParameter);

                // Closes this row's group. The trailing comma of the last row is removed after the
                // loop, giving for two rows "VALUES (...0),(...1)".
                stringBuilder.Append("),");

                i++;
            }

            // remove the last ','
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            // One ExecuteNonQuery inserts every measurement. A failure propagates before the
            // command is returned.
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
            return cmd;
        }

        /// <summary>
        /// Single-row insert for m_Measurement, and it always returns true unless an exception
        /// occurs. A null command is built with CreateCommand(m_Measurement) and returned to the
        /// caller through ref for reuse.
        /// </summary>
        public bool Insert(m_Measurement mym_Measurement, ref IDbCommand command)
        {
            int targetAltId = _scenarioManager.GetCurrentAlternative("m_Measurement").AltID;

            // Copy mode forces the insert whatever the object's AltID. Otherwise the object must
            // already belong to the current alternative to be inserted.
            if (_dbCopyMode || targetAltId == mym_Measurement.AltID)
            {
                // After this, the five values are assigned by name, replacing those left by the
                // previous call.
                if (command == null)
                    command = CreateCommand(mym_Measurement);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mym_Measurement.MUID;
                                ((IDataParameter)command.Parameters["@AltID"]).Value = mym_Measurement.AltID;
                                ((IDataParameter)command.Parameters["@MeasurementStationID"]).Value = mym_Measurement.MeasurementStationID;
                                ((IDataParameter)command.Parameters["@TSFileName"]).Value = mym_Measurement.TSFileName;
                                ((IDataParameter)command.Parameters["@TSItemName"]).Value = mym_Measurement.TSItemName;

                // Runs the prepared single-row insert.
                command.ExecuteNonQuery();
            }
            else
            {
                // For another alternative, only Active is set to 1 for this MUID under the
                // measurement's own AltID.
                SetValueOfAlternative("m_Measurement", mym_Measurement.MUID, "Active", 1, mym_Measurement.AltID,
                                      null);
            }

            return true;
        }

        /// <summary>
        /// Builds the reusable single-row insert for msm_ECOLABTemplate: ten named parameters,
        /// literal active 1, and no geometry column. The text has no format placeholders, so it is
        /// used as written.
        /// </summary>
        public IDbCommand CreateCommand(msm_ECOLABTemplate mymsm_ECOLABTemplate)
        {
            IDbCommand cmd = DbConnection.CreateCommand();
            cmd.CommandText =
                string.Format(
                    "INSERT INTO msm_ECOLABTemplate (muid,altid,active,applyno,templatefilename,typeno,connectiontypeno,listid,nodeid,linkid,description) VALUES (@MUID,@AltID,1,@ApplyNo,@TemplateFilename,@TypeNo,@ConnectionTypeNo,@ListID,@NodeID,@LinkID,@Description);",
                    GetGeomFromWKBFunction(), SRID, "geometry");

            // The ten parameters are added in the same order as the columns.
            // Insert(msm_ECOLABTemplate) addresses them by name, so only the names have to match.
            IDbDataParameter createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@MUID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@AltID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@ApplyNo";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@TemplateFilename";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@TypeNo";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@ConnectionTypeNo";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@ListID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@NodeID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@LinkID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@Description";
            cmd.Parameters.Add(createParameter);

            return cmd;
        }

        /// <summary>
        /// Multi-row insert for ECOLAB templates. Each row contributes ten parameters, so 50
        /// templates produce 500 parameters in one statement. An empty sequence returns null, and
        /// otherwise the executed command is returned.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_ECOLABTemplate, msm_ECOLABTemplate first)
        {
            if (!mymsm_ECOLABTemplate.Any())
                return null;

            IDbCommand cmd = DbConnection.CreateCommand();

            var stringBuilder = new StringBuilder();

            int targetAltId = -1;
            // When this is not -1, every template's AltID is overwritten before its AltID
            // parameter is read.
            targetAltId = _scenarioManager.GetCurrentAlternative("msm_ECOLABTemplate").AltID;

            // Eleven columns: the active column takes the literal 1, and the other ten come from
            // the per-row parameters in this order.
            string values = "INSERT INTO msm_ECOLABTemplate (muid,altid,active,applyno,templatefilename,typeno,connectiontypeno,listid,nodeid,linkid,description";
            stringBuilder.Append(values);

            stringBuilder.Append(") VALUES ");
            int i = 0;
            foreach (IMUData muData in mymsm_ECOLABTemplate)
            {
                var val = muData as msm_ECOLABTemplate;
                if (targetAltId != -1)
                    val.AltID = targetAltId;

                string tmp = i.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // Each group starts with suffixed MUID and AltID and the literal active value. The
                // suffix is the row index in invariant form, for example @MUID7.
                stringBuilder.Append("(@MUID" + tmp +
                                     ",@AltID" + tmp + ",1");

                IDbDataParameter createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@MUID" + tmp;
                createParameter.Value = val.MUID;
                cmd.Parameters.Add(createParameter);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@AltID" + tmp;
                createParameter.Value = val.AltID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@ApplyNo" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@ApplyNo" + tmp;
                createParameter.Value = val.ApplyNo;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@TemplateFilename" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@TemplateFilename" + tmp;
                createParameter.Value = val.TemplateFilename;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@TypeNo" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@TypeNo" + tmp;
                createParameter.Value = val.TypeNo;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@ConnectionTypeNo" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@ConnectionTypeNo" + tmp;
                createParameter.Value = val.ConnectionTypeNo;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@ListID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@ListID" + tmp;
                createParameter.Value = val.ListID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@NodeID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@NodeID" + tmp;
                createParameter.Value = val.NodeID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@LinkID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@LinkID" + tmp;
                createParameter.Value = val.LinkID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@Description" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@Description" + tmp;
                createParameter.Value = val.Description;
                cmd.Parameters.Add(createParameter);

                // Ends the row's value group. The comma after the last group is trimmed once the
                // loop finishes.
                stringBuilder.Append("),");

                i++;
            }

            // remove the last ','
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            // The complete multi-row text is assigned, then executed once.
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
            return cmd;
        }

        /// <summary>
        /// Single-row insert for msm_ECOLABTemplate, and it always returns true unless an exception
        /// occurs. A null command is created by CreateCommand(msm_ECOLABTemplate) and returned
        /// through ref.
        /// </summary>
        public bool Insert(msm_ECOLABTemplate mymsm_ECOLABTemplate, ref IDbCommand command)
        {
            int targetAltId = _scenarioManager.GetCurrentAlternative("msm_ECOLABTemplate").AltID;

            // The row is inserted in copy mode or when the AltID matches the current alternative.
            // Any other AltID leads to the activation branch.
            if (_dbCopyMode || targetAltId == mymsm_ECOLABTemplate.AltID)
            {
                // The ten values below are assigned by parameter name on each call, so the command
                // can be reused across templates.
                if (command == null)
                    command = CreateCommand(mymsm_ECOLABTemplate);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_ECOLABTemplate.MUID;
                                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_ECOLABTemplate.AltID;
                                ((IDataParameter)command.Parameters["@ApplyNo"]).Value = mymsm_ECOLABTemplate.ApplyNo;
                                ((IDataParameter)command.Parameters["@TemplateFilename"]).Value = mymsm_ECOLABTemplate.TemplateFilename;
                                ((IDataParameter)command.Parameters["@TypeNo"]).Value = mymsm_ECOLABTemplate.TypeNo;
                                ((IDataParameter)command.Parameters["@ConnectionTypeNo"]).Value = mymsm_ECOLABTemplate.ConnectionTypeNo;
                                ((IDataParameter)command.Parameters["@ListID"]).Value = mymsm_ECOLABTemplate.ListID;
                                ((IDataParameter)command.Parameters["@NodeID"]).Value = mymsm_ECOLABTemplate.NodeID;
                                ((IDataParameter)command.Parameters["@LinkID"]).Value = mymsm_ECOLABTemplate.LinkID;
                                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_ECOLABTemplate.Description;

                // Executes the insert for this one template.
                command.ExecuteNonQuery();
            }
            else
            {
                // No insert on this branch. Active is set to 1 for the template's MUID under its
                // own AltID.
                SetValueOfAlternative("msm_ECOLABTemplate", mymsm_ECOLABTemplate.MUID, "Active", 1, mymsm_ECOLABTemplate.AltID,
                                      null);
            }

            return true;
        }

        /// <summary>
        /// Builds the reusable single-row insert for msm_ECOLABComponent: eight named parameters,
        /// literal active 1, and no geometry. Parameters are registered without values for Insert
        /// to fill.
        /// </summary>
        public IDbCommand CreateCommand(msm_ECOLABComponent mymsm_ECOLABComponent)
        {
            IDbCommand cmd = DbConnection.CreateCommand();
            // Column "id" and parameter @ID belong to the component itself and are separate from
            // the muid column bound to @MUID.
            cmd.CommandText =
                string.Format(
                    "INSERT INTO msm_ECOLABComponent (muid,altid,active,ecolabtemplateid,statevariableid,id,adcomponentid,conversionfactor,description) VALUES (@MUID,@AltID,1,@ECOLABTemplateID,@StateVariableID,@ID,@ADComponentID,@ConversionFactor,@Description);",
                    GetGeomFromWKBFunction(), SRID, "geometry");

            IDbDataParameter createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@MUID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@AltID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@ECOLABTemplateID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@StateVariableID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@ID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@ADComponentID";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@ConversionFactor";
            cmd.Parameters.Add(createParameter);

            createParameter = cmd.CreateParameter();
            createParameter.ParameterName = "@Description";
            cmd.Parameters.Add(createParameter);

            return cmd;
        }

        /// <summary>
        /// Multi-row insert for ECOLAB components with eight parameters per row. For 4 components
        /// the statement has 32 parameters and four value groups. An empty sequence returns null
        /// before any command text is built.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_ECOLABComponent, msm_ECOLABComponent first)
        {
            if (!mymsm_ECOLABComponent.Any())
                return null;

            IDbCommand cmd = DbConnection.CreateCommand();

            var stringBuilder = new StringBuilder();

            int targetAltId = -1;
            // A value other than -1 replaces each component's AltID as the loop reaches it.
            targetAltId = _scenarioManager.GetCurrentAlternative("msm_ECOLABComponent").AltID;

            string values = "INSERT INTO msm_ECOLABComponent (muid,altid,active,ecolabtemplateid,statevariableid,id,adcomponentid,conversionfactor,description";
            stringBuilder.Append(values);

            // With no geometry, the column list closes here, and each row ends with a plain "),"
            // below.
            stringBuilder.Append(") VALUES ");
            int i = 0;
            foreach (IMUData muData in mymsm_ECOLABComponent)
            {
                var val = muData as msm_ECOLABComponent;
                if (targetAltId != -1)
                    val.AltID = targetAltId;

                string tmp = i.ToString(System.Globalization.CultureInfo.InvariantCulture);

                stringBuilder.Append("(@MUID" + tmp +
                                     ",@AltID" + tmp + ",1");

                IDbDataParameter createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@MUID" + tmp;
                createParameter.Value = val.MUID;
                cmd.Parameters.Add(createParameter);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@AltID" + tmp;
                createParameter.Value = val.AltID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@ECOLABTemplateID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@ECOLABTemplateID" + tmp;
                createParameter.Value = val.ECOLABTemplateID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@StateVariableID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@StateVariableID" + tmp;
                createParameter.Value = val.StateVariableID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@ID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@ID" + tmp;
                createParameter.Value = val.ID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@ADComponentID" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@ADComponentID" + tmp;
                createParameter.Value = val.ADComponentID;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@ConversionFactor" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@ConversionFactor" + tmp;
                createParameter.Value = val.ConversionFactor;
                cmd.Parameters.Add(createParameter);

                stringBuilder.Append(",@Description" + tmp);

                createParameter = cmd.CreateParameter();
                createParameter.ParameterName = "@Description" + tmp;
                createParameter.Value = val.Description;
                cmd.Parameters.Add(createParameter);

                // Closes the row's value group. The comma after the final group is removed after
                // the loop.
                stringBuilder.Append("),");

                i++;
            }

            // remove the last ','
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            // The whole statement is set, then executed once for all components.
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
            return cmd;
        }

        /// <summary>
        /// Single-row insert for msm_ECOLABComponent, following the same decision as the other
        /// Insert overloads. It returns true whenever no exception is thrown, and a null command is
        /// built by CreateCommand(msm_ECOLABComponent) and returned through ref.
        /// </summary>
        public bool Insert(msm_ECOLABComponent mymsm_ECOLABComponent, ref IDbCommand command)
        {
            int targetAltId = _scenarioManager.GetCurrentAlternative("msm_ECOLABComponent").AltID;

            // The row is inserted in copy mode or when the AltIDs match. For example, current
            // AltID 3 and a component with AltID 3 takes the insert branch.
            if (_dbCopyMode || targetAltId == mymsm_ECOLABComponent.AltID)
            {
                // The eight values are then written by name onto the cached command, overwriting
                // those from any earlier component.
                if (command == null)
                    command = CreateCommand(mymsm_ECOLABComponent);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_ECOLABComponent.MUID;
                                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_ECOLABComponent.AltID;
                                ((IDataParameter)command.Parameters["@ECOLABTemplateID"]).Value = mymsm_ECOLABComponent.ECOLABTemplateID;
                                ((IDataParameter)command.Parameters["@StateVariableID"]).Value = mymsm_ECOLABComponent.StateVariableID;
                                ((IDataParameter)command.Parameters["@ID"]).Value = mymsm_ECOLABComponent.ID;
                                ((IDataParameter)command.Parameters["@ADComponentID"]).Value = mymsm_ECOLABComponent.ADComponentID;
                                ((IDataParameter)command.Parameters["@ConversionFactor"]).Value = mymsm_ECOLABComponent.ConversionFactor;
                                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_ECOLABComponent.Description;

                // Runs the single-row insert with this component's values.
                command.ExecuteNonQuery();
            }
            else
            {
                // A component from another alternative is not inserted. Only its Active column is
                // set to 1 for its MUID and AltID.
                SetValueOfAlternative("msm_ECOLABComponent", mymsm_ECOLABComponent.MUID, "Active", 1, mymsm_ECOLABComponent.AltID,
                                      null);
            }

            return true;
        }

        #endregion // Insert / Update / Delete
    }
}
