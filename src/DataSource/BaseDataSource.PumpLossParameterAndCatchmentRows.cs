/*
 * Writes pump, loss-parameter and catchment rows into their database tables through ADO.NET
 * commands built on the shared DbConnection. There are two paths. MultiInsert folds a whole batch
 * into one INSERT, gives its parameters a numeric row suffix and runs it at once. Insert reuses
 * one prepared command passed by ref: CreateCommand builds it on first use, and its fixed-name
 * parameters are refilled for each row. Both paths read the table's current alternative from
 * _scenarioManager. MultiInsert stamps that AltID onto each row, while Insert writes only rows of
 * that alternative, or any row in copy mode, and otherwise marks the row Active in its own
 * alternative. The SQL text built here always writes the literal 1 into the active column.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using System.Globalization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource {
	public abstract partial class BaseDataSource:IDataSource {

		/*******TableMsm_Pump***********/
        #region msm_Pump

        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_Pump, msm_Pump first) {
            // An empty batch returns null before any command is created or run, so callers must
            // handle a null result. The check also guarantees that the loop below runs at least
            // once, which the trailing-comma removal after the loop relies on. The sequence is
            // enumerated here and again by the foreach, so a lazily produced sequence is evaluated
            // twice.
            if (!mymsm_Pump.Any())
                return null;   
	        // One command carries the whole batch: parameters are added to it row by row as the
	        // SQL is built, and its text is assigned only after the loop.
	        IDbCommand newcommand = DbConnection.CreateCommand();

	        // Name of the last column in the list; its value per row comes from the WKB conversion
	        // function applied to a parameter, not from a plain parameter.
	        string geometryColumnName = "geometry";

	        StringBuilder sql = new StringBuilder();

	        int currentAltId = -1;

	        // The current alternative's AltID replaces the AltID on each incoming row. Rows keep
	        // their own AltID only if GetCurrentAlternative returns -1, because the -1 start value
	        // is overwritten here.
	        currentAltId = _scenarioManager.GetCurrentAlternative("msm_Pump").AltID;

	        // The column order fixes the order of placeholders appended per row below: muid,
	        // altid, the literal active value, the 26 attribute fields, then geometry. Adding a
	        // column means adding it both here and at the same position in the loop.
	        string sqltext = "INSERT INTO msm_Pump (muid,altid,active,_fromnodeid,_tonodeid,qmaxsetid,qminsetid,wetwellsetpoint,regno,speedno,controltypeno,captypeno,dutypoint,startlevel,stoplevel,offset1,offset2,acctime,dectime,maxstartlevel,minstoplevel,mintimeon,mintimeoff,coupled2d,nettypeno,element_s,assetname,datasource,description";
	        sql.Append(sqltext);
	        // Geometry closes the column list, so the per-row geometry expression must be the last
	        // value in each tuple.
	        sql.Append("," + geometryColumnName + ") VALUES ");

            // Row counter used as the parameter-name suffix, so each row's placeholders are unique
            // within the single statement. Rows are numbered in enumeration order, giving @MUID0
            // for the first row, @MUID1 for the second, and so on.
            int n = 0;
            foreach (var mypump in mymsm_Pump) {

                // Each element must be an msm_Pump: the as-cast yields null for any other IMUData,
                // and a later property access on it then throws.
                msm_Pump wsTwo = mypump as msm_Pump;

				// The AltID is written back onto the caller's object, so this call changes the
				// rows passed in, not only the SQL.
				if (currentAltId != -1) {
					wsTwo.AltID = currentAltId;
				}

                // Invariant culture keeps the suffix independent of the thread's culture, so the
                // names in the SQL text and in the parameter collection match.
                string nstr = n.ToString(CultureInfo.InvariantCulture);

	            // Opens the row tuple with muid, altid and the literal 1 for active. The matching
	            // MUID and AltID parameters are added just below, and each later field appends its
	            // placeholder and its parameter together.
	            sql.Append("(@MUID" + nstr + ",@AltID" + nstr + ",1");

                // Parameter names must equal the placeholders appended to sql character for
                // character, including the row suffix; otherwise the provider cannot bind them.
                IDbDataParameter curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@MUID" + nstr;
				curparameter.Value = wsTwo.MUID;
				newcommand.Parameters.Add(curparameter);

				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@AltID" + nstr;
				curparameter.Value = wsTwo.AltID;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@_FromNodeID" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@_FromNodeID" + nstr;
				curparameter.Value = wsTwo._FromNodeID;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@_ToNodeID" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@_ToNodeID" + nstr;
				curparameter.Value = wsTwo._ToNodeID;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@QMaxSetID" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@QMaxSetID" + nstr;
				curparameter.Value = wsTwo.QMaxSetID;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@QMinSetID" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@QMinSetID" + nstr;
				curparameter.Value = wsTwo.QMinSetID;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@WetWellSetPoint" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@WetWellSetPoint" + nstr;
				curparameter.Value = wsTwo.WetWellSetPoint;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@RegNo" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@RegNo" + nstr;
				curparameter.Value = wsTwo.RegNo;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@SpeedNo" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@SpeedNo" + nstr;
				curparameter.Value = wsTwo.SpeedNo;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@ControlTypeNo" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@ControlTypeNo" + nstr;
				curparameter.Value = wsTwo.ControlTypeNo;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@CapTypeNo" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@CapTypeNo" + nstr;
				curparameter.Value = wsTwo.CapTypeNo;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@DutyPoint" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@DutyPoint" + nstr;
				curparameter.Value = wsTwo.DutyPoint;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@StartLevel" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@StartLevel" + nstr;
				curparameter.Value = wsTwo.StartLevel;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@StopLevel" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@StopLevel" + nstr;
				curparameter.Value = wsTwo.StopLevel;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@OffSet1" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@OffSet1" + nstr;
				curparameter.Value = wsTwo.OffSet1;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@OffSet2" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@OffSet2" + nstr;
				curparameter.Value = wsTwo.OffSet2;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@AccTime" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@AccTime" + nstr;
				curparameter.Value = wsTwo.AccTime;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@DecTime" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@DecTime" + nstr;
				curparameter.Value = wsTwo.DecTime;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@MaxStartLevel" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@MaxStartLevel" + nstr;
				curparameter.Value = wsTwo.MaxStartLevel;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@MinStopLevel" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@MinStopLevel" + nstr;
				curparameter.Value = wsTwo.MinStopLevel;
				newcommand.Parameters.Add(curparameter);

                sql.Append(",@MinTimeOn" + nstr);
                curparameter = newcommand.CreateParameter();
                curparameter.ParameterName = "@MinTimeOn" + nstr;
                curparameter.Value = wsTwo.MinTimeOn;
                newcommand.Parameters.Add(curparameter);

                sql.Append(",@MinTimeOff" + nstr);
                curparameter = newcommand.CreateParameter();
                curparameter.ParameterName = "@MinTimeOff" + nstr;
                curparameter.Value = wsTwo.MinTimeOff;
                newcommand.Parameters.Add(curparameter);

                sql.Append(",@Coupled2D" + nstr);
                curparameter = newcommand.CreateParameter();
                curparameter.ParameterName = "@Coupled2D" + nstr;
                curparameter.Value = wsTwo.Coupled2D;
                newcommand.Parameters.Add(curparameter);

                sql.Append(",@NetTypeNo" + nstr);
                curparameter = newcommand.CreateParameter();
                curparameter.ParameterName = "@NetTypeNo" + nstr;
                curparameter.Value = wsTwo.NetTypeNo;
                newcommand.Parameters.Add(curparameter);

                sql.Append(",@Element_S" + nstr);
                curparameter = newcommand.CreateParameter();
                curparameter.ParameterName = "@Element_S" + nstr;
                curparameter.Value = wsTwo.Element_S;
                newcommand.Parameters.Add(curparameter);

                sql.Append(",@AssetName" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@AssetName" + nstr;
				curparameter.Value = wsTwo.AssetName;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@DataSource" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@DataSource" + nstr;
				curparameter.Value = wsTwo.DataSource;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@Description" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@Description" + nstr;
				curparameter.Value = wsTwo.Description;
				newcommand.Parameters.Add(curparameter);

				#region wkb

				// The WKB bytes travel as a parameter, but the conversion function name and the
				// SRID are formatted straight into the SQL text.
				curparameter = newcommand.CreateParameter();
                curparameter.ParameterName = "@wkb" + nstr;
                curparameter.Value = wsTwo.GeometryWKB;
                newcommand.Parameters.Add(curparameter);

                // Closes both the geometry function call and the row tuple, then leaves a trailing
                // comma for the next row. For row 0, with function name F and SRID value S, it
                // appends ', F(@wkb0, S)),'.
                sql.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), nstr, SRID));

                #endregion
                // Incremented only after a row is fully appended, so all of one row's placeholders
                // share one suffix.
                n++;
            }
            // Drops the comma left after the last tuple. This is sound only because the
            // empty-batch check guarantees that at least one tuple was written.
            sql.Remove(sql.Length - 1, 1);
	        newcommand.CommandText = sql.ToString();
			// The batch runs here, before the method returns. The returned command has already
			// executed and still holds every suffixed parameter, so running it again would try to
			// insert the same rows a second time.
			newcommand.ExecuteNonQuery();
            return newcommand;
        }

        /// <summary>
        /// Inserts one pump row through a command the caller keeps between calls. Pass null the
        /// first time; the prepared command comes back through the ref parameter for reuse with
        /// later rows. Both branches return true.
        /// </summary>
        public bool Insert(msm_Pump mymsm_Pump, ref IDbCommand command) {
            // Looked up again on every call, so a change of current alternative between calls
            // takes effect.
            int currentAltID = _scenarioManager.GetCurrentAlternative("msm_Pump").AltID;
            // In copy mode each row is inserted with its own AltID. Otherwise only rows of the
            // current alternative become new rows, and rows of any other alternative take the else
            // branch.
            if (_dbCopyMode || currentAltID == mymsm_Pump.AltID) {
                // The command is built once, lazily. This relies on CreateCommand defining
                // parameters with exactly the names indexed below, including @wkb.
                if (command == null) {
                    command = CreateCommand(mymsm_Pump);
                }
                ((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_Pump.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_Pump.AltID;
				((IDataParameter)command.Parameters["@_FromNodeID"]).Value = mymsm_Pump._FromNodeID;
				((IDataParameter)command.Parameters["@_ToNodeID"]).Value = mymsm_Pump._ToNodeID;
				((IDataParameter)command.Parameters["@QMaxSetID"]).Value = mymsm_Pump.QMaxSetID;
				((IDataParameter)command.Parameters["@QMinSetID"]).Value = mymsm_Pump.QMinSetID;
				((IDataParameter)command.Parameters["@WetWellSetPoint"]).Value = mymsm_Pump.WetWellSetPoint;
				((IDataParameter)command.Parameters["@RegNo"]).Value = mymsm_Pump.RegNo;
				((IDataParameter)command.Parameters["@SpeedNo"]).Value = mymsm_Pump.SpeedNo;
				((IDataParameter)command.Parameters["@ControlTypeNo"]).Value = mymsm_Pump.ControlTypeNo;
				((IDataParameter)command.Parameters["@CapTypeNo"]).Value = mymsm_Pump.CapTypeNo;
				((IDataParameter)command.Parameters["@DutyPoint"]).Value = mymsm_Pump.DutyPoint;
				((IDataParameter)command.Parameters["@StartLevel"]).Value = mymsm_Pump.StartLevel;
				((IDataParameter)command.Parameters["@StopLevel"]).Value = mymsm_Pump.StopLevel;
				((IDataParameter)command.Parameters["@OffSet1"]).Value = mymsm_Pump.OffSet1;
				((IDataParameter)command.Parameters["@OffSet2"]).Value = mymsm_Pump.OffSet2;
				((IDataParameter)command.Parameters["@AccTime"]).Value = mymsm_Pump.AccTime;
				((IDataParameter)command.Parameters["@DecTime"]).Value = mymsm_Pump.DecTime;
				((IDataParameter)command.Parameters["@MaxStartLevel"]).Value = mymsm_Pump.MaxStartLevel;
				((IDataParameter)command.Parameters["@MinStopLevel"]).Value = mymsm_Pump.MinStopLevel;
                ((IDataParameter)command.Parameters["@MinTimeOn"]).Value = mymsm_Pump.MinTimeOn;
                ((IDataParameter)command.Parameters["@MinTimeOff"]).Value = mymsm_Pump.MinTimeOff;
                ((IDataParameter)command.Parameters["@Coupled2D"]).Value = mymsm_Pump.Coupled2D;
                ((IDataParameter)command.Parameters["@NetTypeNo"]).Value = mymsm_Pump.NetTypeNo;
                ((IDataParameter)command.Parameters["@Element_S"]).Value = mymsm_Pump.Element_S;
                ((IDataParameter)command.Parameters["@AssetName"]).Value = mymsm_Pump.AssetName;
				((IDataParameter)command.Parameters["@DataSource"]).Value = mymsm_Pump.DataSource;
				((IDataParameter)command.Parameters["@Description"]).Value = mymsm_Pump.Description;
				((IDataParameter)command.Parameters["@wkb"]).Value = mymsm_Pump.GeometryWKB;
				// Runs once per row on the same command object; only the parameter values change
				// between calls.
				command.ExecuteNonQuery();
            } else {
				// Instead of inserting, sets Active to 1 for the row with this MUID in the row's
				// own alternative, through SetValueOfAlternative.
				this.SetValueOfAlternative("msm_Pump", mymsm_Pump.MUID,
										   "Active", 1, mymsm_Pump.AltID, null);
            }
            return true;
        }
        #endregion

        #region msm_LossPar
        /// <summary>
        /// Builds the reusable single-row INSERT for loss parameters. Parameters are declared by
        /// name with no values, and Insert fills them before each execution.
        /// </summary>
        public IDbCommand CreateCommand(msm_LossPar mymsm_LossPar) {
			IDbCommand newcommand = DbConnection.CreateCommand();
            // The text contains no braces, so string.Format leaves it as written. This table's
            // INSERT writes no geometry column.
            newcommand.CommandText = string.Format(
          "INSERT INTO msm_LossPar (muid,altid,active,outletshapeno,coeffno,coeff,effareano,limitno) VALUES" +
          " (@MUID,@AltID,1,@OutletShapeNo,@CoeffNo,@Coeff,@EffAreaNo,@LimitNo);",
						  GetGeomFromWKBFunction(), SRID, "geometry");
            IDbDataParameter curparameter;
			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@MUID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@AltID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@OutletShapeNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@CoeffNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@Coeff";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@EffAreaNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@LimitNo";
			newcommand.Parameters.Add(curparameter);
			// Returned without executing. Insert assigns every parameter before its first
			// ExecuteNonQuery.
			return newcommand;
		}

		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LossPar, msm_LossPar first) {
			// An empty batch returns null and nothing runs; otherwise the loop enumerates the
			// sequence a second time.
			if (!mymsm_LossPar.Any())
				return null;
			IDbCommand newcommand = DbConnection.CreateCommand();


			StringBuilder sql = new StringBuilder();

			int currentAltId = -1;

			// When the current alternative's AltID is anything but -1, it replaces the AltID on
			// every incoming row object.
			currentAltId = _scenarioManager.GetCurrentAlternative("msm_LossPar").AltID;

			// The column list is closed here, with no geometry column after it, so each tuple
			// below ends with a bare ')'.
			string sqltext = "INSERT INTO msm_LossPar (muid,altid,active,outletshapeno,coeffno,coeff,effareano,limitno";
			sql.Append(sqltext);
			sql.Append(") VALUES ");

			int n = 0;
			foreach (var mypump in mymsm_LossPar) {

				// Elements must be msm_LossPar; any other type becomes null through the as-cast
				// and fails at the first property access.
				msm_LossPar wsTwo = mypump as msm_LossPar;

				if (currentAltId != -1) {
					wsTwo.AltID = currentAltId;
				}

				string nstr = n.ToString(CultureInfo.InvariantCulture);

				// Each tuple starts with the suffixed MUID and AltID placeholders plus the literal
				// active value; the field placeholders follow in column-list order.
				sql.Append("(@MUID" + nstr + ",@AltID" + nstr + ",1");

				IDbDataParameter curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@MUID" + nstr;
				curparameter.Value = wsTwo.MUID;
				newcommand.Parameters.Add(curparameter);

				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@AltID" + nstr;
				curparameter.Value = wsTwo.AltID;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@OutletShapeNo" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@OutletShapeNo" + nstr;
				curparameter.Value = wsTwo.OutletShapeNo;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@CoeffNo" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@CoeffNo" + nstr;
				curparameter.Value = wsTwo.CoeffNo;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@Coeff" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@Coeff" + nstr;
				curparameter.Value = wsTwo.Coeff;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@EffAreaNo" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@EffAreaNo" + nstr;
				curparameter.Value = wsTwo.EffAreaNo;
				newcommand.Parameters.Add(curparameter);

				sql.Append(",@LimitNo" + nstr);
				curparameter = newcommand.CreateParameter();
				curparameter.ParameterName = "@LimitNo" + nstr;
				curparameter.Value = wsTwo.LimitNo;
				newcommand.Parameters.Add(curparameter);

				// Closes the tuple with a comma, which the next tuple follows or which is removed
				// after the loop.
				sql.Append("),");
				n++;
			}
			// Removes the final comma; the Any check guarantees that at least one tuple exists.
			sql.Remove(sql.Length - 1, 1);
			newcommand.CommandText = sql.ToString();
			// Runs immediately. Its parameter names carry row suffixes, so the returned command
			// cannot serve as the command Insert expects, which uses unsuffixed names.
			newcommand.ExecuteNonQuery();
			return newcommand;
		}

		/// <summary>
		/// Mirrors the pump Insert: CreateCommand(msm_LossPar) creates the ref command on first
		/// use, and its parameters are refilled for each row. Unless copy mode is on, rows outside
		/// the current alternative are flagged Active instead of inserted.
		/// </summary>
		public bool Insert(msm_LossPar mymsm_LossPar, ref IDbCommand command) {
			int currentAltID = _scenarioManager.GetCurrentAlternative("msm_LossPar").AltID;
			// Example: with current AltID 3, a row with AltID 3 is inserted, while a row with
			// AltID 5 only has Active set to 1 under alternative 5. In copy mode both rows are
			// inserted.
			if (_dbCopyMode || currentAltID == mymsm_LossPar.AltID) {
				if (command == null) {
					command = CreateCommand(mymsm_LossPar);
				}
				((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_LossPar.MUID;
				((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_LossPar.AltID;
				((IDataParameter)command.Parameters["@OutletShapeNo"]).Value = mymsm_LossPar.OutletShapeNo;
				((IDataParameter)command.Parameters["@CoeffNo"]).Value = mymsm_LossPar.CoeffNo;
				((IDataParameter)command.Parameters["@Coeff"]).Value = mymsm_LossPar.Coeff;
				((IDataParameter)command.Parameters["@EffAreaNo"]).Value = mymsm_LossPar.EffAreaNo;
				((IDataParameter)command.Parameters["@LimitNo"]).Value = mymsm_LossPar.LimitNo;
				// Parameter values stay on the command after execution, so each call assigns all
				// seven before executing.
				command.ExecuteNonQuery();
            } else {
				// Marks the row with this MUID as active in its own alternative rather than
				// inserting a new row.
				this.SetValueOfAlternative("msm_LossPar", mymsm_LossPar.MUID,
										   "Active", 1, mymsm_LossPar.AltID, null);
            }
            return true;
        }
        #endregion

        #region msm_Catchment
        /// <summary>
        /// Builds the prepared single-row INSERT for catchments. Each placeholder in the text has a
        /// parameter of the same name declared below, left without a value for the caller to fill.
        /// </summary>
        public IDbCommand CreateCommand(msm_Catchment mymsm_Catchment) {
			IDbCommand newcommand = DbConnection.CreateCommand();
			// string.Format puts the geometry column name ({2}) at the end of the column list. It
			// puts the WKB conversion function ({0}) and the SRID ({1}) into the last value, so
			// the database builds the geometry from the @wkb bytes. The column list and the VALUES
			// list must stay in the same order.
			newcommand.CommandText = string.Format(
				"INSERT INTO msm_Catchment (muid,altid,active,area,persons,hydrologicalmodelno,addflowno,addflow,rdiino,rdiiarea" +
	",parrdiiid,modelaimparea,modelaparaid,modelalocalno,modelaconctime,modelarfactor,modelailoss,modelacoeffno,modelatacoeff" +
	",modelatacurveid,modelbparbid,modelblocalno,modelblength,modelbslope,modelbaisteep,modelbaiflat,modelbapsmall" +
	",modelbapmedium,modelbaplarge,modelbmisteep,modelbmiflat,modelbmpsmall,modelbmpmedium,modelbmplarge,modelclength" +
	",modelcslope,modelc1effectivearea,modelc1parcid,modelc1localno,modelc1timeconst,modelc1lagtime,modelc1redfactor" +
	",modelc1iloss,modelc2imperviousarea,modelc2parcid,modelc2localno,modelc2timeconst,modelc2lagtime,modelc2redfactor" +
	",modelc2iloss,modeluhmareafactor,modeluhmmethodno,modeluhmcp,modeluhmsuhslope,modeluhmlossmodelno,modeluhminitloss" +
	",modeluhmconstloss,modeluhmrunoffcoeff,modeluhmcurvenum,modeluhmamc,modeluhminitabstractdepth,modeluhmlagtimemethodno" +
	",modeluhmlagtime,modeluhmhydrauliclength,modeluhmlagcurvenum,modeluhmslope,modeluhmsuhct,modeluhmsuhl,modeluhmsuhlc" +
	",modeluhmstreamslope,modeluhmbasfactor,description,datasource,assetname,element_s,nettypeno,{2}) VALUES" +
	" (@MUID,@AltID,1,@Area,@Persons,@HydrologicalModelNo,@AddFlowNo,@AddFlow,@RdiiNo,@RdiiArea,@ParRdiiID,@ModelAImpArea" +
	",@ModelAParAID,@ModelALocalNo,@ModelAConcTime,@ModelARFactor,@ModelAILoss,@ModelACoeffNo,@ModelATACoeff,@ModelATACurveID" +
	",@ModelBParBID,@ModelBLocalNo,@ModelBLength,@ModelBSlope,@ModelBAISteep,@ModelBAIFlat,@ModelBAPSmall,@ModelBAPMedium" +
	",@ModelBAPLarge,@ModelBMISteep,@ModelBMIFlat,@ModelBMPSmall,@ModelBMPMedium,@ModelBMPLarge,@ModelCLength,@ModelCSlope" +
	",@ModelC1EffectiveArea,@ModelC1ParCID,@ModelC1LocalNo,@ModelC1TimeConst,@ModelC1LagTime,@ModelC1RedFactor,@ModelC1ILoss" +
	",@ModelC2ImperviousArea,@ModelC2ParCID,@ModelC2LocalNo,@ModelC2TimeConst,@ModelC2LagTime,@ModelC2RedFactor,@ModelC2ILoss" +
	",@ModelUHMAreaFactor,@ModelUHMMethodNo,@ModelUHMCp,@ModelUHMSuhSlope,@ModelUHMLossModelNo,@ModelUHMInitLoss,@ModelUHMConstLoss" +
	",@ModelUHMRunoffCoeff,@ModelUHMCurveNum,@ModelUHMAMC,@ModelUHMInitAbstractDepth,@ModelUHMLagTimeMethodNo,@ModelUHMLagTime" +
	",@ModelUHMHydraulicLength,@ModelUHMLagCurveNum,@ModelUHMSlope,@ModelUHMSuhCt,@ModelUHMSuhL,@ModelUHMSuhLc,@ModelUHMStreamSlope" +
	",@ModelUHMBasFactor,@Description,@DataSource,@AssetName,@Element_S,@NetTypeNo, {0}(@wkb, {1}));",
						 GetGeomFromWKBFunction(), SRID, "geometry");
			// Parameters are declared in the same order as their placeholders, from @MUID through
			// @NetTypeNo and finally @wkb; only the name is set here.
			IDbDataParameter curparameter;
			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@MUID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@AltID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@Area";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@Persons";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@HydrologicalModelNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@AddFlowNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@AddFlow";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@RdiiNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@RdiiArea";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ParRdiiID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelAImpArea";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelAParAID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelALocalNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelAConcTime";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelARFactor";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelAILoss";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelACoeffNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelATACoeff";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelATACurveID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBParBID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBLocalNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBLength";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBSlope";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBAISteep";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBAIFlat";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBAPSmall";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBAPMedium";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBAPLarge";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBMISteep";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBMIFlat";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBMPSmall";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBMPMedium";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelBMPLarge";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelCLength";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelCSlope";
			newcommand.Parameters.Add(curparameter);


			// The C1 and C2 parameters follow the shared @ModelCLength and @ModelCSlope, matching
			// the column order modelclength, modelcslope, then the modelc1 and modelc2 groups.
			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC1EffectiveArea";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC1ParCID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC1LocalNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC1TimeConst";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC1LagTime";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC1RedFactor";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC1ILoss";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC2ImperviousArea";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC2ParCID";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC2LocalNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC2TimeConst";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC2LagTime";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC2RedFactor";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelC2ILoss";
			newcommand.Parameters.Add(curparameter);

			// The UHM parameters follow the order of the modeluhm columns, from area factor to BAS
			// factor.
			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMAreaFactor";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMMethodNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMCp";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMSuhSlope";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMLossModelNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMInitLoss";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMConstLoss";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMRunoffCoeff";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMCurveNum";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMAMC";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMInitAbstractDepth";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMLagTimeMethodNo";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMLagTime";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMHydraulicLength";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMLagCurveNum";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMSlope";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMSuhCt";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMSuhL";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMSuhLc";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMStreamSlope";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@ModelUHMBasFactor";
			newcommand.Parameters.Add(curparameter);

			// The descriptive and asset fields come last before geometry, in the order
			// description, datasource, assetname, element_s, nettypeno. This is the reverse of the
			// pump table's order for these fields.
			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@Description";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@DataSource";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@AssetName";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@Element_S";
			newcommand.Parameters.Add(curparameter);

			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@NetTypeNo";
			newcommand.Parameters.Add(curparameter);

			// @wkb does not map to a column directly. It is passed to the database conversion
			// function together with the SRID formatted into the text.
			curparameter = newcommand.CreateParameter();
			curparameter.ParameterName = "@wkb";
			newcommand.Parameters.Add(curparameter);
			// Returned with no values and not executed; the caller fills and runs it for each row,
			// as the pump and loss-parameter Insert methods do with their commands.
			return newcommand;
		}
		#endregion msm_Catchment
    }
}
