/*
 * Builds and runs SQL INSERT commands for three tables: msm_2DOverland, ms_2DInitialCondition and
 * ms_2DBedResistance. There are two paths. MultiInsert writes a whole collection as one multi-row
 * INSERT, with a numbered parameter set per row, and executes it at once. Insert reuses a
 * single-row command that the caller keeps through a ref argument; CreateCommand builds it on
 * first use, and each call refills its parameters. Both paths read the current scenario
 * alternative from _scenarioManager and run on the shared DbConnection. Insert writes a row only
 * in copy mode or when the object's AltID matches the current alternative; otherwise it marks the
 * MUID active in that alternative through SetValueOfAlternative.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.Exceptions;
using LANNOLOR.Amelia.DataModule.Services.DataSource.FilterBuilder;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Services.DataSource.Schema;
using LANNOLOR.Amelia.SharedComponents.DataModule.NodeData;
using WellKnownText = LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.WellKnownText;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
		#region custom inserts
		/// <summary>
		/// Inserts values from msm_2DOverland objects into the msm_2DOverland table. 
		/// </summary>
		/// <returns>IDbCommand used for the insert</returns>
		public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_2DOverland, msm_2DOverland first)
		{
			// check that collection has something
			if (!mymsm_2DOverland.Any())
			{
				// An empty collection returns null before any command is created, so callers must
				// check the result for null before using it.
				return null;
			}

			// start with the initial command certain common properties
			var command = DbConnection.CreateCommand();

			// Start the command text
			var sb = new StringBuilder();
			
			// -1 is the value the loop below tests for; a row's AltID is replaced only when the
			// alternative lookup yields something other than -1.
			int altid = -1;

				
				
				// The current alternative is read once, before the loop, and its id is written
				// into every row's AltID. This changes the caller's objects as a side effect, so
				// after the call they carry the alternative they were stored under.
				altid = _scenarioManager.GetCurrentAlternative("msm_2DOverland").AltID;
				
			// The column list's opening parenthesis is inside this string and is closed by the ")
			// VALUES " appended below. The database pairs values with these columns by position,
			// so the order here must match the order in which the loop appends placeholders for
			// each row.
			var colnames="INSERT INTO msm_2DOverland (muid,altid,active,model2dselection,cellratio,fillmissingvalue,maxsearchradius,model2darea,modelarealayername,llx,lly,urx,ury,landvalue,hdemspecifiedvalue,dryingdepth,floodingdepth,bedresistance,constantmanning,eddyviscosity,eddyvalue,eddyformulation,raininclude,timeseriesfile,defaultcouplingarea,squareareacell,all2dradius,autoaligncells,demrastername,grounditemname,bedresistancerastername,manningnoitemname,modelcellsize,selectraster,specifiedvalue,grounditemunit,manningunit,brapplyno,brspatiallytypeno,broutside,wlconstant,wlapplyno,wlspatiallytypeno,wloutside,wllayername,wlitemname,wlitemunit,wlconstantspatiallyno,boundarywidth,boundaryindentation";
			
            // now append values to the command text
            sb.Append(colnames);
            sb.Append(") VALUES ");
			
		

			// count numbers rows from 0 and is appended to every parameter name, so row 0 uses
			// @MUID0 and row 1 uses @MUID1; this keeps all names unique within the one command.
			int count = 0;
			// Every row adds its own full set of parameters to the same command, so the parameter
			// count grows with the number of rows.
			foreach (var m in mymsm_2DOverland)
			{
				// Each element must be an msm_2DOverland; for any other type `as` yields null and
				// the member access just below throws NullReferenceException.
				var cur = m as msm_2DOverland;
				if (altid != -1)
				{
					cur.AltID = altid ;
				}
				//id
				var sCounter = count.ToString(CultureInfo.InvariantCulture);

				// Each row opens with its MUID and AltID placeholders and the literal 1 for the
				// active column, so every row inserted here is active and that column needs no
				// parameter.
				sb.Append("(@MUID" + sCounter + ",@AltID" + sCounter + ",1");
					
                // create parameters
				var par = command.CreateParameter();
				// Values are bound as parameters rather than spliced into the SQL text, so strings
				// such as layer or raster names need no quoting or escaping.
				par.ParameterName = "@MUID" + sCounter;
				par.Value = cur.MUID;
				command.Parameters.Add(par);

				par = command.CreateParameter();
				par.ParameterName = "@AltID" + sCounter;
				par.Value = cur.AltID;
				command.Parameters.Add(par);
				
				// add values into the command text
				sb.Append(",@Model2DSelection" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@Model2DSelection" + sCounter;
                par.Value = cur.Model2DSelection;
                command.Parameters.Add(par);
							
				sb.Append(",@CellRatio" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@CellRatio" + sCounter;
                par.Value = cur.CellRatio;
                command.Parameters.Add(par);
							
				sb.Append(",@FillMissingValue" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@FillMissingValue" + sCounter;
                par.Value = cur.FillMissingValue;
                command.Parameters.Add(par);
							
				sb.Append(",@MaxSearchRadius" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@MaxSearchRadius" + sCounter;
                par.Value = cur.MaxSearchRadius;
                command.Parameters.Add(par);
							
				sb.Append(",@Model2DArea" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@Model2DArea" + sCounter;
                par.Value = cur.Model2DArea;
                command.Parameters.Add(par);
							
				sb.Append(",@ModelAreaLayerName" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@ModelAreaLayerName" + sCounter;
                par.Value = cur.ModelAreaLayerName;
                command.Parameters.Add(par);
							
				sb.Append(",@LLX" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@LLX" + sCounter;
                par.Value = cur.LLX;
                command.Parameters.Add(par);
							
				sb.Append(",@LLY" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@LLY" + sCounter;
                par.Value = cur.LLY;
                command.Parameters.Add(par);
							
				sb.Append(",@URX" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@URX" + sCounter;
                par.Value = cur.URX;
                command.Parameters.Add(par);
							
				sb.Append(",@URY" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@URY" + sCounter;
                par.Value = cur.URY;
                command.Parameters.Add(par);
							
				sb.Append(",@LandValue" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@LandValue" + sCounter;
                par.Value = cur.LandValue;
                command.Parameters.Add(par);
							
				sb.Append(",@HDEMSpecifiedValue" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@HDEMSpecifiedValue" + sCounter;
                par.Value = cur.HDEMSpecifiedValue;
                command.Parameters.Add(par);
							
				sb.Append(",@DryingDepth" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@DryingDepth" + sCounter;
                par.Value = cur.DryingDepth;
                command.Parameters.Add(par);
							
				sb.Append(",@FloodingDepth" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@FloodingDepth" + sCounter;
                par.Value = cur.FloodingDepth;
                command.Parameters.Add(par);
							
				sb.Append(",@BedResistance" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@BedResistance" + sCounter;
                par.Value = cur.BedResistance;
                command.Parameters.Add(par);
							
				sb.Append(",@ConstantManning" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@ConstantManning" + sCounter;
                par.Value = cur.ConstantManning;
                command.Parameters.Add(par);
							
				sb.Append(",@EddyViscosity" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@EddyViscosity" + sCounter;
                par.Value = cur.EddyViscosity;
                command.Parameters.Add(par);
							
				sb.Append(",@EddyValue" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@EddyValue" + sCounter;
                par.Value = cur.EddyValue;
                command.Parameters.Add(par);
							
				sb.Append(",@EddyFormulation" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@EddyFormulation" + sCounter;
                par.Value = cur.EddyFormulation;
                command.Parameters.Add(par);
							
				sb.Append(",@RainInclude" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@RainInclude" + sCounter;
                par.Value = cur.RainInclude;
                command.Parameters.Add(par);
							
				sb.Append(",@TimeSeriesFile" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@TimeSeriesFile" + sCounter;
                par.Value = cur.TimeSeriesFile;
                command.Parameters.Add(par);
							
				sb.Append(",@DefaultCouplingArea" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@DefaultCouplingArea" + sCounter;
                par.Value = cur.DefaultCouplingArea;
                command.Parameters.Add(par);
							
				sb.Append(",@SquareAreaCell" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@SquareAreaCell" + sCounter;
                par.Value = cur.SquareAreaCell;
                command.Parameters.Add(par);
							
				sb.Append(",@All2DRadius" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@All2DRadius" + sCounter;
                par.Value = cur.All2DRadius;
                command.Parameters.Add(par);
							
				sb.Append(",@AutoAlignCells" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@AutoAlignCells" + sCounter;
                par.Value = cur.AutoAlignCells;
                command.Parameters.Add(par);
							
				sb.Append(",@DemRasterName" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@DemRasterName" + sCounter;
                par.Value = cur.DemRasterName;
                command.Parameters.Add(par);
							
				sb.Append(",@GroundItemName" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@GroundItemName" + sCounter;
                par.Value = cur.GroundItemName;
                command.Parameters.Add(par);
							
				sb.Append(",@BedResistanceRasterName" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@BedResistanceRasterName" + sCounter;
                par.Value = cur.BedResistanceRasterName;
                command.Parameters.Add(par);
							
				sb.Append(",@ManningNOItemName" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@ManningNOItemName" + sCounter;
                par.Value = cur.ManningNOItemName;
                command.Parameters.Add(par);
							
				sb.Append(",@ModelCellSize" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@ModelCellSize" + sCounter;
                par.Value = cur.ModelCellSize;
                command.Parameters.Add(par);
							
				sb.Append(",@SelectRaster" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@SelectRaster" + sCounter;
                par.Value = cur.SelectRaster;
                command.Parameters.Add(par);
							
				sb.Append(",@SpecifiedValue" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@SpecifiedValue" + sCounter;
                par.Value = cur.SpecifiedValue;
                command.Parameters.Add(par);
							
				sb.Append(",@GroundItemUnit" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@GroundItemUnit" + sCounter;
                par.Value = cur.GroundItemUnit;
                command.Parameters.Add(par);
							
				sb.Append(",@ManningUnit" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@ManningUnit" + sCounter;
                par.Value = cur.ManningUnit;
                command.Parameters.Add(par);
							
				sb.Append(",@BRApplyNo" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@BRApplyNo" + sCounter;
                par.Value = cur.BRApplyNo;
                command.Parameters.Add(par);
							
				sb.Append(",@BRSpatiallyTypeNo" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@BRSpatiallyTypeNo" + sCounter;
                par.Value = cur.BRSpatiallyTypeNo;
                command.Parameters.Add(par);
							
				sb.Append(",@BROutside" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@BROutside" + sCounter;
                par.Value = cur.BROutside;
                command.Parameters.Add(par);
							
				sb.Append(",@WLConstant" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@WLConstant" + sCounter;
                par.Value = cur.WLConstant;
                command.Parameters.Add(par);
							
				sb.Append(",@WLApplyNo" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@WLApplyNo" + sCounter;
                par.Value = cur.WLApplyNo;
                command.Parameters.Add(par);
							
				sb.Append(",@WLSpatiallyTypeNo" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@WLSpatiallyTypeNo" + sCounter;
                par.Value = cur.WLSpatiallyTypeNo;
                command.Parameters.Add(par);
							
				sb.Append(",@WLOutside" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@WLOutside" + sCounter;
                par.Value = cur.WLOutside;
                command.Parameters.Add(par);
							
				sb.Append(",@WLLayerName" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@WLLayerName" + sCounter;
                par.Value = cur.WLLayerName;
                command.Parameters.Add(par);
							
				sb.Append(",@WLItemName" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@WLItemName" + sCounter;
                par.Value = cur.WLItemName;
                command.Parameters.Add(par);
							
				sb.Append(",@WLItemUnit" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@WLItemUnit" + sCounter;
                par.Value = cur.WLItemUnit;
                command.Parameters.Add(par);
							
				sb.Append(",@WLConstantSpatiallyNo" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@WLConstantSpatiallyNo" + sCounter;
                par.Value = cur.WLConstantSpatiallyNo;
                command.Parameters.Add(par);
							
				sb.Append(",@BoundaryWidth" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@BoundaryWidth" + sCounter;
                par.Value = cur.BoundaryWidth;
                command.Parameters.Add(par);
							
				sb.Append(",@BoundaryIndentation" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@BoundaryIndentation" + sCounter;
                par.Value = cur.BoundaryIndentation;
                command.Parameters.Add(par);

                // Closes the row and adds a separator. For two rows the text ends "VALUES
                // (@MUID0,@AltID0,1,...),(@MUID1,@AltID1,1,...)," and the trailing comma is
                // removed after the loop.
                sb.Append("),");
				
				
				// Incremented only after the row is complete, so the suffix used in the SQL text
				// and the suffix on its parameters are always the same number.
				count++;
			}
			//remove last comma
			sb.Remove(sb.Length - 1, 1);
			// The finished text is assigned only now, after the trailing comma is removed, so the
			// command never holds a half-built statement.
			command.CommandText = sb.ToString();
			// Runs every row as a single statement. No exception is caught here, so a database
			// error reaches the caller.
			command.ExecuteNonQuery();
			// The returned command has already run and still holds its text and parameters; the
			// caller decides what to do with it.
			return command;
		}
		#endregion

		#region custom inserts
		/// <summary>
		/// Inserts values from a msm_2DOverland object into the msm_2DOverland table. 
		/// </summary>
		/// <returns>true</returns>
		public bool Insert(msm_2DOverland mymsm_2DOverland, ref IDbCommand command)
		{
			// The current alternative is looked up on every call, so a change of alternative
			// between calls takes effect at once.
			var currentAltId = _scenarioManager.GetCurrentAlternative("msm_2DOverland").AltID;
			// A real row is written only in copy mode or when the object belongs to the current
			// alternative; any other object is handled by the else branch instead.
			if (_dbCopyMode || currentAltId == mymsm_2DOverland.AltID)
			{
			    // Because the command is passed by ref, the caller gets back the command created
			    // here and can pass it in again, so a loop over many objects builds the SQL text
			    // and parameter set only once.
			    if (command == null)
			    {
			        // The command built here must expose parameters named exactly as the lookups
			        // below use them ("@MUID", "@AltID" and so on, with no suffix); a missing name
			        // fails at the lookup.
			        command = CreateCommand(mymsm_2DOverland);
			    }

			    ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_2DOverland.MUID;
			    ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_2DOverland.AltID;
			    ((IDataParameter)command.Parameters["@Model2DSelection"]).Value = mymsm_2DOverland.Model2DSelection;
			    ((IDataParameter)command.Parameters["@CellRatio"]).Value = mymsm_2DOverland.CellRatio;
			    ((IDataParameter)command.Parameters["@FillMissingValue"]).Value = mymsm_2DOverland.FillMissingValue;
			    ((IDataParameter)command.Parameters["@MaxSearchRadius"]).Value = mymsm_2DOverland.MaxSearchRadius;
			    ((IDataParameter)command.Parameters["@Model2DArea"]).Value = mymsm_2DOverland.Model2DArea;
			    ((IDataParameter)command.Parameters["@ModelAreaLayerName"]).Value = mymsm_2DOverland.ModelAreaLayerName;
			    ((IDataParameter)command.Parameters["@LLX"]).Value = mymsm_2DOverland.LLX;
			    ((IDataParameter)command.Parameters["@LLY"]).Value = mymsm_2DOverland.LLY;
			    ((IDataParameter)command.Parameters["@URX"]).Value = mymsm_2DOverland.URX;
			    ((IDataParameter)command.Parameters["@URY"]).Value = mymsm_2DOverland.URY;
			    ((IDataParameter)command.Parameters["@LandValue"]).Value = mymsm_2DOverland.LandValue;
			    ((IDataParameter)command.Parameters["@HDEMSpecifiedValue"]).Value = mymsm_2DOverland.HDEMSpecifiedValue;
			    ((IDataParameter)command.Parameters["@DryingDepth"]).Value = mymsm_2DOverland.DryingDepth;
			    ((IDataParameter)command.Parameters["@FloodingDepth"]).Value = mymsm_2DOverland.FloodingDepth;
			    ((IDataParameter)command.Parameters["@BedResistance"]).Value = mymsm_2DOverland.BedResistance;
			    ((IDataParameter)command.Parameters["@ConstantManning"]).Value = mymsm_2DOverland.ConstantManning;
			    ((IDataParameter)command.Parameters["@EddyViscosity"]).Value = mymsm_2DOverland.EddyViscosity;
			    ((IDataParameter)command.Parameters["@EddyValue"]).Value = mymsm_2DOverland.EddyValue;
			    ((IDataParameter)command.Parameters["@EddyFormulation"]).Value = mymsm_2DOverland.EddyFormulation;
			    ((IDataParameter)command.Parameters["@RainInclude"]).Value = mymsm_2DOverland.RainInclude;
			    ((IDataParameter)command.Parameters["@TimeSeriesFile"]).Value = mymsm_2DOverland.TimeSeriesFile;
			    ((IDataParameter)command.Parameters["@DefaultCouplingArea"]).Value = mymsm_2DOverland.DefaultCouplingArea;
			    ((IDataParameter)command.Parameters["@SquareAreaCell"]).Value = mymsm_2DOverland.SquareAreaCell;
			    ((IDataParameter)command.Parameters["@All2DRadius"]).Value = mymsm_2DOverland.All2DRadius;
			    ((IDataParameter)command.Parameters["@AutoAlignCells"]).Value = mymsm_2DOverland.AutoAlignCells;
			    ((IDataParameter)command.Parameters["@DemRasterName"]).Value = mymsm_2DOverland.DemRasterName;
			    ((IDataParameter)command.Parameters["@GroundItemName"]).Value = mymsm_2DOverland.GroundItemName;
			    ((IDataParameter)command.Parameters["@BedResistanceRasterName"]).Value = mymsm_2DOverland.BedResistanceRasterName;
			    ((IDataParameter)command.Parameters["@ManningNOItemName"]).Value = mymsm_2DOverland.ManningNOItemName;
			    ((IDataParameter)command.Parameters["@ModelCellSize"]).Value = mymsm_2DOverland.ModelCellSize;
			    ((IDataParameter)command.Parameters["@SelectRaster"]).Value = mymsm_2DOverland.SelectRaster;
			    ((IDataParameter)command.Parameters["@SpecifiedValue"]).Value = mymsm_2DOverland.SpecifiedValue;
			    ((IDataParameter)command.Parameters["@GroundItemUnit"]).Value = mymsm_2DOverland.GroundItemUnit;
			    ((IDataParameter)command.Parameters["@ManningUnit"]).Value = mymsm_2DOverland.ManningUnit;
			    ((IDataParameter)command.Parameters["@BRApplyNo"]).Value = mymsm_2DOverland.BRApplyNo;
			    ((IDataParameter)command.Parameters["@BRSpatiallyTypeNo"]).Value = mymsm_2DOverland.BRSpatiallyTypeNo;
			    ((IDataParameter)command.Parameters["@BROutside"]).Value = mymsm_2DOverland.BROutside;
			    ((IDataParameter)command.Parameters["@WLConstant"]).Value = mymsm_2DOverland.WLConstant;
			    ((IDataParameter)command.Parameters["@WLApplyNo"]).Value = mymsm_2DOverland.WLApplyNo;
			    ((IDataParameter)command.Parameters["@WLSpatiallyTypeNo"]).Value = mymsm_2DOverland.WLSpatiallyTypeNo;
			    ((IDataParameter)command.Parameters["@WLOutside"]).Value = mymsm_2DOverland.WLOutside;
			    ((IDataParameter)command.Parameters["@WLLayerName"]).Value = mymsm_2DOverland.WLLayerName;
			    ((IDataParameter)command.Parameters["@WLItemName"]).Value = mymsm_2DOverland.WLItemName;
			    ((IDataParameter)command.Parameters["@WLItemUnit"]).Value = mymsm_2DOverland.WLItemUnit;
			    ((IDataParameter)command.Parameters["@WLConstantSpatiallyNo"]).Value = mymsm_2DOverland.WLConstantSpatiallyNo;
			    ((IDataParameter)command.Parameters["@BoundaryWidth"]).Value = mymsm_2DOverland.BoundaryWidth;
			    ((IDataParameter)command.Parameters["@BoundaryIndentation"]).Value = mymsm_2DOverland.BoundaryIndentation;

			    // Every parameter was just reassigned, so no value carries over from the previous
			    // object that used the same command.
			    command.ExecuteNonQuery();
			}
			else
			{
				// Instead of inserting, this sets Active to 1 for the existing MUID under the
				// object's AltID. No command is created or run here, so a null command passed in
				// comes back null.
				SetValueOfAlternative("msm_2DOverland", mymsm_2DOverland.MUID, "Active", 1, mymsm_2DOverland.AltID, null);
			}
			// Returns true on both branches; failures show up only as exceptions from the database
			// calls.
			return true;
		}
		/// <summary>
		/// Creates an IDbCommand to support future insertQueries via IDataParameters
		/// </summary>
		/// <returns>
		/// parametised IDbCommand
		/// </returns>
		public IDbCommand CreateCommand(ms_2DInitialCondition myms_2DInitialCondition)
		{
			// A fresh command on the shared connection; it is created once and refilled by Insert
			// for every object.
			var command = DbConnection.CreateCommand();
			// string.Format fills {0} with the geometry-from-WKB function name, {1} with SRID and
			// {2} with the column name. With function F and SRID S the text becomes "...
			// priority,geometry) VALUES (@MUID,@AltID,1,@InitialWaterLevel,@Priority, F(@wkb,
			// S));".
			command.CommandText = string.Format("INSERT INTO ms_2DInitialCondition (muid,altid,active,initialwaterlevel,priority,{2}) VALUES (@MUID,@AltID,1,@InitialWaterLevel,@Priority, {0}(@wkb, {1}));", GetGeomFromWKBFunction(), SRID,"geometry");
    
			// The parameters are created without values; Insert assigns every one of them before
			// each execution, and the names must match the strings Insert looks up.
			var par = command.CreateParameter();
			par.ParameterName = "@MUID";
			command.Parameters.Add(par);

			par = command.CreateParameter();
			par.ParameterName = "@AltID";
			command.Parameters.Add(par);   
			
			par = command.CreateParameter();
			par.ParameterName = "@InitialWaterLevel";
			command.Parameters.Add(par);   
			
			par = command.CreateParameter();
			par.ParameterName = "@Priority";
			command.Parameters.Add(par);   
			
			par = command.CreateParameter();
			// @wkb carries the geometry as well-known binary; the database function in the VALUES
			// clause turns it into a geometry value using the SRID.
			par.ParameterName = "@wkb";
			command.Parameters.Add(par);   
			// Only the shape of the command is returned; nothing has been executed yet.
			return command;
		}
		#endregion

		#region custom inserts
		/// <summary>
		/// Inserts values from ms_2DInitialCondition objects into the ms_2DInitialCondition table. 
		/// </summary>
		/// <returns>IDbCommand used for the insert</returns>
		public IDbCommand MultiInsert(IEnumerable<IMUData> myms_2DInitialCondition, ms_2DInitialCondition first)
		{
			// check that collection has something
			if (!myms_2DInitialCondition.Any())
			{
				// As with the other batch inserts, empty input returns null and touches no
				// database.
				return null;
			}

			// start with the initial command certain common properties
			var command = DbConnection.CreateCommand();

		    // One name serves both the column list and the per-row geometry value, so the two stay
		    // in step.
		    string geomColName = "geometry";

			// Start the command text
			var sb = new StringBuilder();
			
			int altid = -1;

				
				
				// Read once for the batch; every row's AltID is overwritten with this id unless it
				// is -1, which also changes the caller's objects.
				altid = _scenarioManager.GetCurrentAlternative("ms_2DInitialCondition").AltID;
				
			// The list stops before the geometry column, which is appended separately below
			// together with the closing parenthesis.
			var colnames="INSERT INTO ms_2DInitialCondition (muid,altid,active,initialwaterlevel,priority";
			
            // now append values to the command text
            sb.Append(colnames);
            // Completes the list as "...,priority,geometry) VALUES ", so each row needs five
            // values in this order.
            sb.Append("," + geomColName + ") VALUES ");
			
		

			int count = 0;
			foreach (var m in myms_2DInitialCondition)
			{
				// Elements must be ms_2DInitialCondition; any other type gives null and the
				// assignment or property read that follows throws.
				var cur = m as ms_2DInitialCondition;
				if (altid != -1)
				{
					cur.AltID = altid ;
				}
				//id
				var sCounter = count.ToString(CultureInfo.InvariantCulture);

				// Same row opening as the other batch inserts: the suffixed MUID and AltID
				// placeholders, then the literal 1 for active.
				sb.Append("(@MUID" + sCounter + ",@AltID" + sCounter + ",1");
					
                // create parameters
				var par = command.CreateParameter();
				par.ParameterName = "@MUID" + sCounter;
				par.Value = cur.MUID;
				command.Parameters.Add(par);

				par = command.CreateParameter();
				par.ParameterName = "@AltID" + sCounter;
				par.Value = cur.AltID;
				command.Parameters.Add(par);
				
				// add values into the command text
				sb.Append(",@InitialWaterLevel" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@InitialWaterLevel" + sCounter;
                par.Value = cur.InitialWaterLevel;
                command.Parameters.Add(par);
							
				sb.Append(",@Priority" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@Priority" + sCounter;
                par.Value = cur.Priority;
                command.Parameters.Add(par);
							
				// add parameter
				par = command.CreateParameter();
				// The WKB parameter also takes the row suffix, so each row's geometry bytes are
				// bound separately as @wkb0, @wkb1 and so on.
				par.ParameterName = "@wkb" + sCounter;
				par.Value = cur.GeometryWKB;
				command.Parameters.Add(par);
							
				// Closes both the function call and the row in one string. With function F and
				// SRID S, row 0 ends ", F(@wkb0, S)),": the first parenthesis ends the call, the
				// second ends the row, and the comma separates it from the next row.
				sb.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), sCounter, SRID));
				
				
				// Advancing count only after the geometry suffix has been used keeps @wkbN in line
				// with the row's other parameters.
				count++;
			}
			//remove last comma
			sb.Remove(sb.Length - 1, 1);
			// Because each row ended with a comma, removing the last character leaves the
			// statement well formed.
			command.CommandText = sb.ToString();
			// All rows go to the database in one execution, and any database error propagates from
			// here.
			command.ExecuteNonQuery();
			// The executed command is returned with its text and all suffixed parameters still
			// attached.
			return command;
		}
		#endregion

		#region custom inserts
		/// <summary>
		/// Inserts values from a ms_2DInitialCondition object into the ms_2DInitialCondition table. 
		/// </summary>
		/// <returns>true</returns>
		public bool Insert(ms_2DInitialCondition myms_2DInitialCondition, ref IDbCommand command)
		{
			// This is fetched fresh for each object rather than cached with the command.
			var currentAltId = _scenarioManager.GetCurrentAlternative("ms_2DInitialCondition").AltID;
			// Copy mode bypasses the alternative check, so every object is written as a new row
			// regardless of its AltID.
			if (_dbCopyMode || currentAltId == myms_2DInitialCondition.AltID)
			{
			    // Only the first call, with a null command, builds the statement; later calls
			    // reuse what the caller passed back.
			    if (command == null)
			    {
			        // The overload is chosen by the argument's type, so this builds the
			        // initial-condition INSERT with the geometry conversion and the @wkb
			        // parameter.
			        command = CreateCommand(myms_2DInitialCondition);
			    }

			    ((IDataParameter)command.Parameters["@MUID"]).Value = myms_2DInitialCondition.MUID;
			    ((IDataParameter)command.Parameters["@AltID"]).Value = myms_2DInitialCondition.AltID;
			    ((IDataParameter)command.Parameters["@InitialWaterLevel"]).Value = myms_2DInitialCondition.InitialWaterLevel;
			    ((IDataParameter)command.Parameters["@Priority"]).Value = myms_2DInitialCondition.Priority;
			    ((IDataParameter)command.Parameters["@wkb"]).Value = myms_2DInitialCondition.GeometryWKB;

			    // The geometry is converted by the database at execution time from the bytes just
			    // bound to @wkb.
			    command.ExecuteNonQuery();
			}
			else
			{
				// Objects from another alternative are not inserted again; the existing MUID is
				// marked active in that alternative instead.
				SetValueOfAlternative("ms_2DInitialCondition", myms_2DInitialCondition.MUID, "Active", 1, myms_2DInitialCondition.AltID, null);
			}
			// The result is always true; callers that need to detect failure must catch
			// exceptions.
			return true;
		}
		/// <summary>
		/// Creates an IDbCommand to support future insertQueries via IDataParameters
		/// </summary>
		/// <returns>
		/// parametised IDbCommand
		/// </returns>
		public IDbCommand CreateCommand(ms_2DBedResistance myms_2DBedResistance)
		{
			// As with the initial-condition command, parameters are defined here and values are
			// left for Insert to fill.
			var command = DbConnection.CreateCommand();
			// The text has no placeholders, so the format arguments leave it unchanged. Because it
			// still goes through string.Format, any literal brace added to this SQL later would
			// need doubling to avoid a FormatException.
			command.CommandText = string.Format("INSERT INTO ms_2DBedResistance (muid,altid,active,manning,priority,description) VALUES (@MUID,@AltID,1,@Manning,@Priority,@Description);", GetGeomFromWKBFunction(), SRID,"geometry");
    
			// Parameter names here must match the unsuffixed names that Insert looks up by string.
			var par = command.CreateParameter();
			par.ParameterName = "@MUID";
			command.Parameters.Add(par);

			par = command.CreateParameter();
			par.ParameterName = "@AltID";
			command.Parameters.Add(par);   
			
			par = command.CreateParameter();
			par.ParameterName = "@Manning";
			command.Parameters.Add(par);   
			
			par = command.CreateParameter();
			par.ParameterName = "@Priority";
			command.Parameters.Add(par);   
			
			// Description is bound like any other value, so its text needs no escaping.
			par = command.CreateParameter();
			par.ParameterName = "@Description";
			command.Parameters.Add(par);   
			// Returned unexecuted, ready to be filled and run once per object.
			return command;
		}
		#endregion

		#region custom inserts
		/// <summary>
		/// Inserts values from ms_2DBedResistance objects into the ms_2DBedResistance table. 
		/// </summary>
		/// <returns>IDbCommand used for the insert</returns>
		public IDbCommand MultiInsert(IEnumerable<IMUData> myms_2DBedResistance, ms_2DBedResistance first)
		{
			// check that collection has something
			if (!myms_2DBedResistance.Any())
			{
				// No rows means no command and a null result.
				return null;
			}

			// start with the initial command certain common properties
			var command = DbConnection.CreateCommand();

			// Start the command text
			var sb = new StringBuilder();
			
			// Starts at -1 and is replaced by the lookup below; rows are re-stamped only when that
			// lookup is not -1.
			int altid = -1;

				
				
				// The current alternative is looked up once for the whole batch, and its id
				// overwrites each row's AltID, including on the caller's objects.
				altid = _scenarioManager.GetCurrentAlternative("ms_2DBedResistance").AltID;
				
			// The column order muid, altid, active, manning, priority, description must match the
			// placeholder order that each row appends below.
			var colnames="INSERT INTO ms_2DBedResistance (muid,altid,active,manning,priority,description";
			
            // now append values to the command text
            sb.Append(colnames);
            // Closes the column list; this table has no geometry column, so rows end with a plain
            // parenthesis.
            sb.Append(") VALUES ");
			
		

			// The zero-based counter keeps every row's parameter names distinct, for example
			// @Manning0 and @Manning1.
			int count = 0;
			foreach (var m in myms_2DBedResistance)
			{
				// Elements must be ms_2DBedResistance; any other type yields null and fails on the
				// next member access.
				var cur = m as ms_2DBedResistance;
				if (altid != -1)
				{
					cur.AltID = altid ;
				}
				//id
				var sCounter = count.ToString(CultureInfo.InvariantCulture);

				// As in the other tables, active is the literal 1, so every row inserted here
				// starts active.
				sb.Append("(@MUID" + sCounter + ",@AltID" + sCounter + ",1");
					
                // create parameters
				var par = command.CreateParameter();
				par.ParameterName = "@MUID" + sCounter;
				par.Value = cur.MUID;
				command.Parameters.Add(par);

				par = command.CreateParameter();
				par.ParameterName = "@AltID" + sCounter;
				par.Value = cur.AltID;
				command.Parameters.Add(par);
				
				// add values into the command text
				sb.Append(",@Manning" + sCounter);
                // Manning is bound under the row's suffixed name so that rows do not collide.
                par = command.CreateParameter();
                par.ParameterName = "@Manning" + sCounter;
                par.Value = cur.Manning;
                command.Parameters.Add(par);
							
				sb.Append(",@Priority" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@Priority" + sCounter;
                par.Value = cur.Priority;
                command.Parameters.Add(par);
							
				sb.Append(",@Description" + sCounter);
                par = command.CreateParameter();
                par.ParameterName = "@Description" + sCounter;
                par.Value = cur.Description;
                command.Parameters.Add(par);

                // Each row ends with "),"; the comma after the last row is removed once the loop
                // finishes.
                sb.Append("),");
				
				
				count++;
			}
			//remove last comma
			sb.Remove(sb.Length - 1, 1);
			// Assigned only after trimming, so the command text is complete when it is set.
			command.CommandText = sb.ToString();
			// Executes the batch immediately, with no error handling here.
			command.ExecuteNonQuery();
			// The caller receives the already-executed command.
			return command;
		}
		#endregion

		#region custom inserts
		/// <summary>
		/// Inserts values from a ms_2DBedResistance object into the ms_2DBedResistance table. 
		/// </summary>
		/// <returns>true</returns>
		public bool Insert(ms_2DBedResistance myms_2DBedResistance, ref IDbCommand command)
		{
			// The current alternative decides whether this object becomes a new row or only
			// reactivates an existing one.
			var currentAltId = _scenarioManager.GetCurrentAlternative("ms_2DBedResistance").AltID;
			// Copy mode or a matching AltID selects a real insert; any other case falls through to
			// marking the MUID active.
			if (_dbCopyMode || currentAltId == myms_2DBedResistance.AltID)
			{
			    if (command == null)
			    {
			        // Built once and reused across calls through the ref argument.
			        command = CreateCommand(myms_2DBedResistance);
			    }

			    ((IDataParameter)command.Parameters["@MUID"]).Value = myms_2DBedResistance.MUID;
			    ((IDataParameter)command.Parameters["@AltID"]).Value = myms_2DBedResistance.AltID;
			    ((IDataParameter)command.Parameters["@Manning"]).Value = myms_2DBedResistance.Manning;
			    ((IDataParameter)command.Parameters["@Priority"]).Value = myms_2DBedResistance.Priority;
			    ((IDataParameter)command.Parameters["@Description"]).Value = myms_2DBedResistance.Description;

			    // Runs with values taken entirely from this object, since all five parameters were
			    // just set.
			    command.ExecuteNonQuery();
			}
			else
			{
				// Reactivates the existing MUID in the object's alternative instead of inserting a
				// duplicate row.
				SetValueOfAlternative("ms_2DBedResistance", myms_2DBedResistance.MUID, "Active", 1, myms_2DBedResistance.AltID, null);
			}
			// Always true; errors appear only as exceptions from the database calls above.
			return true;
		}
		#endregion
    }
}
