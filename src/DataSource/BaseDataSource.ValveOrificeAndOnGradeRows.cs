/*
 * Writes valve, orifice, weir and on-grade rows into their msm_ tables with parameterized INSERT
 * commands created on DbConnection. Geometry goes in as WKB bytes and is converted inside the SQL
 * by the function named by GetGeomFromWKBFunction, together with SRID. For single rows,
 * CreateCommand builds an INSERT whose parameters have no values yet, and Insert fills them and
 * executes, handing the command back through its ref argument so the same command serves later
 * rows of that table. MultiInsert instead builds one INSERT with one VALUES tuple per row, using
 * index-suffixed parameter names, and executes it at once. Insert writes a row only when
 * _dbCopyMode is set or the row's AltID equals the current alternative from _scenarioManager;
 * otherwise it calls SetValueOfAlternative for that MUID.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
	public abstract partial class BaseDataSource : IDataSource
	{
		#region TableObjectMethods

		public bool Insert(msm_Weir mymsm_Weir, ref IDbCommand command)
		{
			// The current alternative is fetched again on every call, so a change of alternative
			// between two calls takes effect from the next row on.
			int currentAltID = _scenarioManager.GetCurrentAlternative("msm_Weir").AltID;
			// Example: with current alternative 3, a weir with AltID 3 is inserted; a weir with
			// AltID 5 and _dbCopyMode false takes the else branch and no INSERT runs.
			if (_dbCopyMode || currentAltID == mymsm_Weir.AltID)
			{
				// The command is built once per sequence of calls; reuse depends on the caller
				// passing the same ref variable each time.
				if (command == null)
					command = CreateCommand(mymsm_Weir);

				// Values are looked up by parameter name, so the order of these assignments need
				// not follow the column order in the SQL, but each name must exist in the
				// command's collection.
				var parms = command.Parameters;
				((IDataParameter)parms["@MUID"]).Value = mymsm_Weir.MUID;
				((IDataParameter)parms["@AltID"]).Value = mymsm_Weir.AltID;
				((IDataParameter)parms["@_FromNodeID"]).Value = mymsm_Weir._FromNodeID;
				((IDataParameter)parms["@_ToNodeID"]).Value = mymsm_Weir._ToNodeID;
				((IDataParameter)parms["@Description"]).Value = mymsm_Weir.Description;
				((IDataParameter)parms["@Coeff"]).Value = mymsm_Weir.Coeff;
				((IDataParameter)parms["@CrestLevel"]).Value = mymsm_Weir.CrestLevel;
				((IDataParameter)parms["@CrestWidth"]).Value = mymsm_Weir.CrestWidth;
				((IDataParameter)parms["@TypeNo"]).Value = mymsm_Weir.TypeNo;
				((IDataParameter)parms["@FlapNo"]).Value = mymsm_Weir.FlapNo;
				((IDataParameter)parms["@AngleNo"]).Value = mymsm_Weir.AngleNo;
				((IDataParameter)parms["@SHAPE_Length"]).Value = mymsm_Weir.SHAPE_Length;
				((IDataParameter)parms["@QHID"]).Value = mymsm_Weir.QHID;
				((IDataParameter)parms["@WeirCrestID"]).Value = mymsm_Weir.WeirCrestID;
				((IDataParameter)parms["@ControlTypeNo"]).Value = mymsm_Weir.ControlTypeNo;
				((IDataParameter)parms["@MaxCrestLevel"]).Value = mymsm_Weir.MaxCrestLevel;
				((IDataParameter)parms["@MinCrestLevel"]).Value = mymsm_Weir.MinCrestLevel;
				((IDataParameter)parms["@MaxCrestLevelIncreaseSpeed"]).Value = mymsm_Weir.MaxCrestLevelIncreaseSpeed;
				((IDataParameter)parms["@MaxCrestLevelDecreaseSpeed"]).Value = mymsm_Weir.MaxCrestLevelDecreaseSpeed;
				((IDataParameter)parms["@Coupled2D"]).Value = mymsm_Weir.Coupled2D;
				((IDataParameter)parms["@DataSource"]).Value = mymsm_Weir.DataSource;
				((IDataParameter)parms["@AssetName"]).Value = mymsm_Weir.AssetName;
				((IDataParameter)parms["@Element_S"]).Value = mymsm_Weir.Element_S;
				((IDataParameter)parms["@NetTypeNo"]).Value = mymsm_Weir.NetTypeNo;
				((IDataParameter)parms["@wkb"]).Value = mymsm_Weir.GeometryWKB;
				// Runs the single-row INSERT; the command and its parameter objects stay in place
				// for the next row.
				command.ExecuteNonQuery();
			}
			else
			{
				// A weir of another alternative is not inserted; instead its MUID, the column name
				// Active, the value 1 and its AltID are passed to SetValueOfAlternative.
				SetValueOfAlternative("msm_Weir", mymsm_Weir.MUID, "Active", 1, mymsm_Weir.AltID, null);
			}
			// Both branches return true, so the result does not tell an insert apart from the
			// SetValueOfAlternative path.
			return true;
		}

		public IDbCommand CreateCommand(msm_Valve mymsm_Valve)
		{
			// The command comes from DbConnection, so it runs on that connection.
			IDbCommand command = DbConnection.CreateCommand();
			command.CommandText = string.Format("INSERT INTO msm_Valve (muid,altid,active,description,invertlevel,diameter,controltypeno,area,opening,_fromnodeid,_tonodeid,flapno,ratingcurveid,maxvalveopening,minvalveopening,maxvalvespeed,nettypeno,element_s,assetname,datasource,{2}) VALUES (@MUID,@AltID,1,@Description,@InvertLevel,@Diameter,@ControlTypeNo,@Area,@Opening,@_FromNodeID,@_ToNodeID,@FlapNo,@RatingCurveID,@MaxValveOpening,@MinValveOpening,@MaxValveSpeed,@NetTypeNo,@Element_S,@AssetName,@DataSource, {0}(@wkb, {1}));", GetGeomFromWKBFunction(), SRID, "geometry");
			// Each parameter is created empty and added; the name given here is the key Insert
			// uses to find it, so it must match the placeholder in CommandText and the name
			// assigned in Insert exactly.
			IDbDataParameter param = command.CreateParameter();
			param.ParameterName = "@MUID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@AltID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Description";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@InvertLevel";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Diameter";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@ControlTypeNo";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Area";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Opening";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@_FromNodeID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@_ToNodeID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@FlapNo";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@RatingCurveID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@MaxValveOpening";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@MinValveOpening";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@MaxValveSpeed";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@NetTypeNo";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Element_S";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@AssetName";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@DataSource";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			// @wkb carries the geometry as WKB bytes, which the database converts with the
			// function put in at {0}.
			param.ParameterName = "@wkb";
			command.Parameters.Add(param);
			// The returned command holds 20 parameters, all without values until Insert assigns
			// them.
			return command;
		}

		/// <summary>
		/// Inserts every given valve with one INSERT of many VALUES tuples and executes it before
		/// returning the command. An empty sequence returns null without creating a command. The
		/// foreach casts each element to msm_Valve, so any other IMUData in the sequence throws
		/// InvalidCastException while the text is still being built, before anything is executed.
		/// There is no alternative check here as in Insert: each element becomes a row.
		/// </summary>
		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_Valve, msm_Valve first)
		{
			// Empty input ends here, before a command is created or the scenario manager is asked.
			if (!mymsm_Valve.Any())
				return null;

			// Parameters are added to this command row by row, while its CommandText is only
			// assigned once every row has been appended.
			var command = DbConnection.CreateCommand();
			var geomColumn = "geometry";
			// Use a string builder to create a dynamic query string
			var sb = new StringBuilder();

			int altID = -1;
			// altID starts at -1 and is replaced by the current msm_Valve alternative; it stays -1
			// only when the scenario manager itself reports -1, and only then do rows keep their
			// own AltID.
			altID = _scenarioManager.GetCurrentAlternative("msm_Valve").AltID;
            // It is required to specify the geometry column (WKB)
            // otherwise the function call GeomFromWKB is not recognized
            var columns = "muid,altid,active,description,invertlevel,diameter,controltypeno,area,opening,_fromnodeid,_tonodeid,flapno,ratingcurveid,maxvalveopening,minvalveopening,maxvalvespeed,nettypeno,element_s,assetname,datasource";
			// The column list is written once; each row below appends one tuple in the same order,
			// with active fixed at 1 and geometry last.
			sb.Append("INSERT INTO msm_Valve (" + columns);
			sb.Append("," + geomColumn + ") VALUES ");

			// Add all values
			var i = 0;
			// Example with two valves: i runs 0 then 1, giving one tuple built from @MUID0 to
			// @wkb0 and one from @MUID1 to @wkb1, so parameter names never collide inside the
			// single command.
			foreach (msm_Valve data in mymsm_Valve)
			{				
                // check whether alt id is set from scenario manager
                // if it is not set explicitly by caller
                 if (altID != -1)
                {
                    // This writes the current alternative into the caller's own valve object, so
                    // the AltID the caller set is overwritten, not only the value sent to the
                    // database.
                    data.AltID = altID;
                }
                // InvariantCulture keeps the suffix as plain digits, so parameter names do not
                // depend on the thread's culture.
                var n = i.ToString(CultureInfo.InvariantCulture);
				// Opens the row tuple; the literal 1 fills the active column between altid and
				// description.
				sb.Append("(@MUID" + n + ",@AltID" + n + ",1");
				// Set parameters
				var param = command.CreateParameter();
				// Unlike CreateCommand, each parameter gets its value at once, because every row
				// has its own parameter set.
				param.ParameterName = "@MUID" + n;
				param.Value = data.MUID;
				command.Parameters.Add(param);
				param = command.CreateParameter();
				param.ParameterName = "@AltID" + n;
				param.Value = data.AltID;
				command.Parameters.Add(param);
				sb.Append(",@Description" + n);
				param = command.CreateParameter();
				param.ParameterName = "@Description" + n;
				param.Value = data.Description;
				command.Parameters.Add(param);
				sb.Append(",@InvertLevel" + n);
				param = command.CreateParameter();
				param.ParameterName = "@InvertLevel" + n;
				param.Value = data.InvertLevel;
				command.Parameters.Add(param);
				sb.Append(",@Diameter" + n);
				param = command.CreateParameter();
				param.ParameterName = "@Diameter" + n;
				param.Value = data.Diameter;
				command.Parameters.Add(param);
				sb.Append(",@ControlTypeNo" + n);
				param = command.CreateParameter();
				param.ParameterName = "@ControlTypeNo" + n;
				param.Value = data.ControlTypeNo;
				command.Parameters.Add(param);
				sb.Append(",@Area" + n);
				param = command.CreateParameter();
				param.ParameterName = "@Area" + n;
				param.Value = data.Area;
				command.Parameters.Add(param);
				sb.Append(",@Opening" + n);
				param = command.CreateParameter();
				param.ParameterName = "@Opening" + n;
				param.Value = data.Opening;
				command.Parameters.Add(param);
				sb.Append(",@_FromNodeID" + n);
				param = command.CreateParameter();
				param.ParameterName = "@_FromNodeID" + n;
				param.Value = data._FromNodeID;
				command.Parameters.Add(param);
				sb.Append(",@_ToNodeID" + n);
				param = command.CreateParameter();
				param.ParameterName = "@_ToNodeID" + n;
				param.Value = data._ToNodeID;
				command.Parameters.Add(param);
				sb.Append(",@FlapNo" + n);
				param = command.CreateParameter();
				param.ParameterName = "@FlapNo" + n;
				param.Value = data.FlapNo;
				command.Parameters.Add(param);
				sb.Append(",@RatingCurveID" + n);
				param = command.CreateParameter();
				param.ParameterName = "@RatingCurveID" + n;
				param.Value = data.RatingCurveID;
				command.Parameters.Add(param);
				sb.Append(",@MaxValveOpening" + n);
				param = command.CreateParameter();
				param.ParameterName = "@MaxValveOpening" + n;
				param.Value = data.MaxValveOpening;
				command.Parameters.Add(param);
				sb.Append(",@MinValveOpening" + n);
				param = command.CreateParameter();
				param.ParameterName = "@MinValveOpening" + n;
				param.Value = data.MinValveOpening;
				command.Parameters.Add(param);
				sb.Append(",@MaxValveSpeed" + n);
				param = command.CreateParameter();
				param.ParameterName = "@MaxValveSpeed" + n;
				param.Value = data.MaxValveSpeed;
				command.Parameters.Add(param);
				sb.Append(",@NetTypeNo" + n);
				param = command.CreateParameter();
				param.ParameterName = "@NetTypeNo" + n;
				param.Value = data.NetTypeNo;
				command.Parameters.Add(param);
				sb.Append(",@Element_S" + n);
				param = command.CreateParameter();
				param.ParameterName = "@Element_S" + n;
				param.Value = data.Element_S;
				command.Parameters.Add(param);
				sb.Append(",@AssetName" + n);
				param = command.CreateParameter();
				param.ParameterName = "@AssetName" + n;
				param.Value = data.AssetName;
				command.Parameters.Add(param);
				sb.Append(",@DataSource" + n);
				param = command.CreateParameter();
				param.ParameterName = "@DataSource" + n;
				param.Value = data.DataSource;
				command.Parameters.Add(param);
				// Note that geometry is inserted as GeometryWKB
				param = command.CreateParameter();
				param.ParameterName = "@wkb" + n;
				param.Value = data.GeometryWKB;
				command.Parameters.Add(param);
				// Closes both the function call and the row tuple and adds a trailing comma. For
				// row 0 this appends ", F(@wkb0, S))," where F is the name from
				// GetGeomFromWKBFunction and S the SRID; the comma after the final row is stripped
				// once the loop ends.
				sb.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), n, SRID));
				i++;
			}

			// Remove last character
			sb.Remove(sb.Length - 1, 1);
			// Replace the IDbCommand with the new one handling all rows
			command.CommandText = sb.ToString();

			// The text now ends with the last row's closing parenthesis. Every row goes to the
			// database in this one call; with 20 parameters per valve, three valves give a command
			// with 60 parameters.
			command.ExecuteNonQuery();

			// The returned command has already been executed; its text and parameters describe
			// only this batch.
			return command;
		}

		/// <summary>
		/// Add new object to the <see cref="msm_Valve"/> table in the database.
		/// </summary>
		/// <param name="mymsm_Valve">A new object to be added.</param>
		/// <param name="command">
		/// A command to execute when inserting the given data to the table in the database.
		/// The command must be compatible with the method used for getting the data into the given format.
		/// </param>
		/// <returns>Always <c>true</c>.</returns>
		public bool Insert(msm_Valve mymsm_Valve, ref IDbCommand command)
		{
			// Valve Insert follows the same rule as the weir one above, checking the row against
			// the current msm_Valve alternative on every call.
			int currentAltID = _scenarioManager.GetCurrentAlternative("msm_Valve").AltID;
			if (_dbCopyMode || currentAltID == mymsm_Valve.AltID)
			{
				// A null command marks the first row: it is built with the valve overload and
				// handed back through ref for later calls.
				if (command == null)
					command = CreateCommand(mymsm_Valve);

				// All 20 parameters made by CreateCommand(msm_Valve) are assigned here; on a
				// reused command any parameter not assigned would still hold the previous row's
				// value.
				var parms = command.Parameters;
				((IDataParameter)parms["@MUID"]).Value = mymsm_Valve.MUID;
				((IDataParameter)parms["@AltID"]).Value = mymsm_Valve.AltID;
				((IDataParameter)parms["@Description"]).Value = mymsm_Valve.Description;
				((IDataParameter)parms["@InvertLevel"]).Value = mymsm_Valve.InvertLevel;
				((IDataParameter)parms["@Diameter"]).Value = mymsm_Valve.Diameter;
				((IDataParameter)parms["@ControlTypeNo"]).Value = mymsm_Valve.ControlTypeNo;
				((IDataParameter)parms["@Area"]).Value = mymsm_Valve.Area;
				((IDataParameter)parms["@Opening"]).Value = mymsm_Valve.Opening;
				((IDataParameter)parms["@_FromNodeID"]).Value = mymsm_Valve._FromNodeID;
				((IDataParameter)parms["@_ToNodeID"]).Value = mymsm_Valve._ToNodeID;
				((IDataParameter)parms["@FlapNo"]).Value = mymsm_Valve.FlapNo;
				((IDataParameter)parms["@RatingCurveID"]).Value = mymsm_Valve.RatingCurveID;
				((IDataParameter)parms["@MaxValveOpening"]).Value = mymsm_Valve.MaxValveOpening;
				((IDataParameter)parms["@MinValveOpening"]).Value = mymsm_Valve.MinValveOpening;
				((IDataParameter)parms["@MaxValveSpeed"]).Value = mymsm_Valve.MaxValveSpeed;
				((IDataParameter)parms["@NetTypeNo"]).Value = mymsm_Valve.NetTypeNo;
				((IDataParameter)parms["@Element_S"]).Value = mymsm_Valve.Element_S;
				((IDataParameter)parms["@AssetName"]).Value = mymsm_Valve.AssetName;
				((IDataParameter)parms["@DataSource"]).Value = mymsm_Valve.DataSource;
				((IDataParameter)parms["@wkb"]).Value = mymsm_Valve.GeometryWKB;
				// Executes the single-row INSERT; the command remains ready for the next valve.
				command.ExecuteNonQuery();
			}
			else
			{
				// Valves of another alternative are not inserted; the MUID, Active, 1 and the
				// row's AltID go to SetValueOfAlternative instead.
				SetValueOfAlternative("msm_Valve", mymsm_Valve.MUID, "Active", 1, mymsm_Valve.AltID, null);
			}
			// True on both paths, whichever branch ran.
			return true;
		}
	
		/// <summary>
		/// Creates and returns a command (insert row) for the table 'msm_Orifice'.
		/// </summary>
		/// <returns>IDbCommand</returns>
		public IDbCommand CreateCommand(msm_Orifice mymsm_Orifice)
		{
			// Same scheme as the valve command, for msm_Orifice: 22 plain parameters, the literal
			// 1 for active and the geometry expression at the end, 24 columns in all.
			IDbCommand command = DbConnection.CreateCommand();
			// {0} receives the WKB conversion function name, {1} the SRID and {2} the column name
			// geometry; the VALUES list mirrors the column list position by position.
			command.CommandText = string.Format("INSERT INTO msm_Orifice (muid,altid,active,description,flapno,invertlevel,diameter,width,height,typeno,crsid,controltypeno,dischargecoeff,_fromnodeid,_tonodeid,maxgatelevel,mingatelevel,maxgatelevelincreasespeed,maxgateleveldecreasespeed,nettypeno,element_s,assetname,datasource,{2}) VALUES (@MUID,@AltID,1,@Description,@FlapNo,@InvertLevel,@Diameter,@Width,@Height,@TypeNo,@CrsID,@ControlTypeNo,@DischargeCoeff,@_FromNodeID,@_ToNodeID,@MaxGateLevel,@MinGateLevel,@MaxGateLevelIncreaseSpeed,@MaxGateLevelDecreaseSpeed,@NetTypeNo,@Element_S,@AssetName,@DataSource, {0}(@wkb, {1}));", GetGeomFromWKBFunction(), SRID, "geometry");
			// Parameters are created without values; the names must match both the placeholders
			// above and the names Insert(msm_Orifice) assigns.
			IDbDataParameter param = command.CreateParameter();
			param.ParameterName = "@MUID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@AltID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Description";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@FlapNo";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@InvertLevel";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Diameter";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Width";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Height";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@TypeNo";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@CrsID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@ControlTypeNo";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@DischargeCoeff";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@_FromNodeID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@_ToNodeID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@MaxGateLevel";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@MinGateLevel";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@MaxGateLevelIncreaseSpeed";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@MaxGateLevelDecreaseSpeed";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@NetTypeNo";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@Element_S";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@AssetName";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@DataSource";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@wkb";
			command.Parameters.Add(param);
			// The returned command holds 23 parameters, none with a value yet.
			return command;
		}

        /// <summary>
        /// Batch insert for orifices laid out like the valve MultiInsert: one tuple per element
        /// with parameters suffixed by its index, the current msm_Orifice alternative written into
        /// each element's AltID unless it is -1, and a single ExecuteNonQuery for the whole batch.
        /// An empty sequence returns null; an element that is not msm_Orifice throws
        /// InvalidCastException in the loop before anything is executed.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_Orifice, msm_Orifice first)
        {
            // Empty input returns before a command is created.
            if (!mymsm_Orifice.Any())
                return null;

            var command = DbConnection.CreateCommand();
            var geomColumn = "geometry";
            // Use a string builder to create a dynamic query string
            var sb = new StringBuilder();

            int altID = -1;
            // Only a reported value of -1 leaves the orifices with their own AltID.
            altID = _scenarioManager.GetCurrentAlternative("msm_Orifice").AltID;
            // It is required to specify the geometry column (WKB)
            // otherwise the function call GeomFromWKB is not recognized
            var columns = "muid,altid,active,description,flapno,invertlevel,diameter,width,height,typeno,crsid,controltypeno,dischargecoeff,_fromnodeid,_tonodeid,maxgatelevel,mingatelevel,maxgatelevelincreasespeed,maxgateleveldecreasespeed,nettypeno,element_s,assetname,datasource";
            sb.Append("INSERT INTO msm_Orifice (" + columns);
            sb.Append("," + geomColumn + ") VALUES ");

            // Add all values
            var i = 0;
            foreach (msm_Orifice data in mymsm_Orifice)
            {
                // check whether alt id is set from scenario manager
                // if it is not set explicitly by caller
                if (altID != -1)
                {
                    // Mutates the caller's orifice object, not only the value written to the
                    // database.
                    data.AltID = altID;
                }
                // Suffix from the loop counter in invariant culture: the third orifice gets
                // @MUID2, @CrsID2, @wkb2 and so on.
                var n = i.ToString(CultureInfo.InvariantCulture);
                // The literal 1 fills the active column right after altid, matching the column
                // list.
                sb.Append("(@MUID" + n + ",@AltID" + n + ",1");
                // Set parameters
                var param = command.CreateParameter();
                param.ParameterName = "@MUID" + n;
                param.Value = data.MUID;
                command.Parameters.Add(param);
                param = command.CreateParameter();
                param.ParameterName = "@AltID" + n;
                param.Value = data.AltID;
                command.Parameters.Add(param);
                sb.Append(",@Description" + n);
                param = command.CreateParameter();
                param.ParameterName = "@Description" + n;
                param.Value = data.Description;
                command.Parameters.Add(param);
                sb.Append(",@FlapNo" + n);
                param = command.CreateParameter();
                param.ParameterName = "@FlapNo" + n;
                param.Value = data.FlapNo;
                command.Parameters.Add(param);
                sb.Append(",@InvertLevel" + n);
                param = command.CreateParameter();
                param.ParameterName = "@InvertLevel" + n;
                param.Value = data.InvertLevel;
                command.Parameters.Add(param);
                sb.Append(",@Diameter" + n);
                param = command.CreateParameter();
                param.ParameterName = "@Diameter" + n;
                param.Value = data.Diameter;
                command.Parameters.Add(param);
                sb.Append(",@Width" + n);
                param = command.CreateParameter();
                param.ParameterName = "@Width" + n;
                param.Value = data.Width;
                command.Parameters.Add(param);
                sb.Append(",@Height" + n);
                param = command.CreateParameter();
                param.ParameterName = "@Height" + n;
                param.Value = data.Height;
                command.Parameters.Add(param);
                sb.Append(",@TypeNo" + n);
                param = command.CreateParameter();
                param.ParameterName = "@TypeNo" + n;
                param.Value = data.TypeNo;
                command.Parameters.Add(param);
                sb.Append(",@CrsID" + n);
                param = command.CreateParameter();
                param.ParameterName = "@CrsID" + n;
                param.Value = data.CrsID;
                command.Parameters.Add(param);
                sb.Append(",@ControlTypeNo" + n);
                param = command.CreateParameter();
                param.ParameterName = "@ControlTypeNo" + n;
                param.Value = data.ControlTypeNo;
                command.Parameters.Add(param);
                sb.Append(",@DischargeCoeff" + n);
                param = command.CreateParameter();
                param.ParameterName = "@DischargeCoeff" + n;
                param.Value = data.DischargeCoeff;
                command.Parameters.Add(param);
                sb.Append(",@_FromNodeID" + n);
                param = command.CreateParameter();
                param.ParameterName = "@_FromNodeID" + n;
                param.Value = data._FromNodeID;
                command.Parameters.Add(param);
                sb.Append(",@_ToNodeID" + n);
                param = command.CreateParameter();
                param.ParameterName = "@_ToNodeID" + n;
                param.Value = data._ToNodeID;
                command.Parameters.Add(param);
                sb.Append(",@MaxGateLevel" + n);
                param = command.CreateParameter();
                param.ParameterName = "@MaxGateLevel" + n;
                param.Value = data.MaxGateLevel;
                command.Parameters.Add(param);
                sb.Append(",@MinGateLevel" + n);
                param = command.CreateParameter();
                param.ParameterName = "@MinGateLevel" + n;
                param.Value = data.MinGateLevel;
                command.Parameters.Add(param);
                sb.Append(",@MaxGateLevelIncreaseSpeed" + n);
                param = command.CreateParameter();
                param.ParameterName = "@MaxGateLevelIncreaseSpeed" + n;
                param.Value = data.MaxGateLevelIncreaseSpeed;
                command.Parameters.Add(param);
                sb.Append(",@MaxGateLevelDecreaseSpeed" + n);
                param = command.CreateParameter();
                param.ParameterName = "@MaxGateLevelDecreaseSpeed" + n;
                param.Value = data.MaxGateLevelDecreaseSpeed;
                command.Parameters.Add(param);
                sb.Append(",@NetTypeNo" + n);
                param = command.CreateParameter();
                param.ParameterName = "@NetTypeNo" + n;
                param.Value = data.NetTypeNo;
                command.Parameters.Add(param);
                sb.Append(",@Element_S" + n);
                param = command.CreateParameter();
                param.ParameterName = "@Element_S" + n;
                param.Value = data.Element_S;
                command.Parameters.Add(param);
                sb.Append(",@AssetName" + n);
                param = command.CreateParameter();
                param.ParameterName = "@AssetName" + n;
                param.Value = data.AssetName;
                command.Parameters.Add(param);
                sb.Append(",@DataSource" + n);
                param = command.CreateParameter();
                param.ParameterName = "@DataSource" + n;
                param.Value = data.DataSource;
                command.Parameters.Add(param);
                // Note that geometry is inserted as GeometryWKB
                param = command.CreateParameter();
                param.ParameterName = "@wkb" + n;
                param.Value = data.GeometryWKB;
                command.Parameters.Add(param);
                // Closes the function call and the tuple and leaves a comma that is stripped after
                // the loop. Each orifice adds 23 parameters, so ten orifices give 230 parameters
                // in one command.
                sb.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), n, SRID));
                i++;
            }

            // Remove last character
            sb.Remove(sb.Length - 1, 1);
            // Replace the IDbCommand with the new one handling all rows
            command.CommandText = sb.ToString();

            // All rows are written by this one call; the command is returned already executed.
            command.ExecuteNonQuery();

            return command;
        }

        /// <summary>
        /// Orifice rows follow the same rule as the other Insert overloads: a row is written only
        /// in copy mode or when its AltID equals the current msm_Orifice alternative, and the ref
        /// command is built on first use and reused after that. A command passed in must come from
        /// CreateCommand(msm_Orifice), since every name set below is looked up in its parameter
        /// collection.
        /// </summary>
        public bool Insert(msm_Orifice mymsm_Orifice, ref IDbCommand command)
		{
			int currentAltID = _scenarioManager.GetCurrentAlternative("msm_Orifice").AltID;
			if (_dbCopyMode || currentAltID == mymsm_Orifice.AltID)
			{
				// First row: build the orifice command and return it through ref.
				if (command == null)
					command = CreateCommand(mymsm_Orifice);

				// All 23 parameters are assigned, so nothing from the previous row stays in a
				// reused command.
				var parms = command.Parameters;
				((IDataParameter)parms["@MUID"]).Value = mymsm_Orifice.MUID;
				((IDataParameter)parms["@AltID"]).Value = mymsm_Orifice.AltID;
				((IDataParameter)parms["@Description"]).Value = mymsm_Orifice.Description;
				((IDataParameter)parms["@FlapNo"]).Value = mymsm_Orifice.FlapNo;
				((IDataParameter)parms["@InvertLevel"]).Value = mymsm_Orifice.InvertLevel;
				((IDataParameter)parms["@Diameter"]).Value = mymsm_Orifice.Diameter;
				((IDataParameter)parms["@Width"]).Value = mymsm_Orifice.Width;
				((IDataParameter)parms["@Height"]).Value = mymsm_Orifice.Height;
				((IDataParameter)parms["@TypeNo"]).Value = mymsm_Orifice.TypeNo;
				((IDataParameter)parms["@CrsID"]).Value = mymsm_Orifice.CrsID;
				((IDataParameter)parms["@ControlTypeNo"]).Value = mymsm_Orifice.ControlTypeNo;
				((IDataParameter)parms["@DischargeCoeff"]).Value = mymsm_Orifice.DischargeCoeff;
				((IDataParameter)parms["@_FromNodeID"]).Value = mymsm_Orifice._FromNodeID;
				((IDataParameter)parms["@_ToNodeID"]).Value = mymsm_Orifice._ToNodeID;
				((IDataParameter)parms["@MaxGateLevel"]).Value = mymsm_Orifice.MaxGateLevel;
				((IDataParameter)parms["@MinGateLevel"]).Value = mymsm_Orifice.MinGateLevel;
				((IDataParameter)parms["@MaxGateLevelIncreaseSpeed"]).Value = mymsm_Orifice.MaxGateLevelIncreaseSpeed;
				((IDataParameter)parms["@MaxGateLevelDecreaseSpeed"]).Value = mymsm_Orifice.MaxGateLevelDecreaseSpeed;
				((IDataParameter)parms["@NetTypeNo"]).Value = mymsm_Orifice.NetTypeNo;
				((IDataParameter)parms["@Element_S"]).Value = mymsm_Orifice.Element_S;
				((IDataParameter)parms["@AssetName"]).Value = mymsm_Orifice.AssetName;
				((IDataParameter)parms["@DataSource"]).Value = mymsm_Orifice.DataSource;
				((IDataParameter)parms["@wkb"]).Value = mymsm_Orifice.GeometryWKB;
				// Executes the INSERT for this orifice only.
				command.ExecuteNonQuery();
			}
			else
			{
				// An orifice of another alternative is not inserted; its MUID, Active, 1 and AltID
				// go to SetValueOfAlternative.
				SetValueOfAlternative("msm_Orifice", mymsm_Orifice.MUID, "Active", 1, mymsm_Orifice.AltID, null);
			}
			// True whichever branch ran.
			return true;
		}

		
		/// <summary>
		/// Creates and returns a command (insert row) for the table 'msm_OnGrade'.
		/// </summary>
		/// <returns>IDbCommand</returns>
		public IDbCommand CreateCommand(msm_OnGrade mymsm_OnGrade)
		{
			// Builds an msm_OnGrade INSERT that sets only muid, altid and the literal 1 for
			// active; it has no geometry column, so there is no @wkb parameter.
			IDbCommand command = DbConnection.CreateCommand();
			command.CommandText = string.Format("INSERT INTO msm_OnGrade (muid,altid,active) VALUES (@MUID,@AltID,1);", GetGeomFromWKBFunction(), SRID, "geometry");
			// Both parameters are created without values, so whoever executes the command must
			// first set @MUID and @AltID.
			IDbDataParameter param = command.CreateParameter();
			param.ParameterName = "@MUID";
			command.Parameters.Add(param);
			param = command.CreateParameter();
			param.ParameterName = "@AltID";
			command.Parameters.Add(param);
			// The returned command holds exactly two parameters.
			return command;
		}

		#endregion
	}
}
