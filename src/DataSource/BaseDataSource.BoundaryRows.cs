/*
 * Writes rows into the msm_BBoundary and msm_WQBoundaryProperties tables through the shared
 * DbConnection. For each table, CreateCommand prepares a single-row parameterized INSERT whose
 * parameters start without values. For msm_BBoundary, Insert fills those parameters by name from
 * one object and executes them, reusing the command the caller passes back by ref. MultiInsert
 * builds one INSERT with a VALUES tuple per item, suffixing every parameter name with the item's
 * position so names stay distinct, and executes it at once. The current scenario alternative from
 * _scenarioManager decides the AltID: MultiInsert stamps it onto each item, while Insert compares
 * it with the row's AltID and, outside copy mode, sets Active to 1 in the row's own alternative
 * instead of inserting when they differ. Every INSERT text here writes the active column as the
 * literal 1.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;

#endregion

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    ///     Base class for all data sources.
    /// </summary>
    public abstract partial class BaseDataSource : IDataSource
    {
        /// <summary>
        /// Builds the reusable single-row INSERT for msm_BBoundary that Insert fills and executes;
        /// the command holds only placeholders and empty parameters until then.
        /// </summary>
        public IDbCommand CreateCommand(msm_BBoundary mymsm_BBoundary)
        {
            // DbConnection must already be set, and each call yields a new command, which is why
            // Insert creates one only when its ref argument is null.
            var command = DbConnection.CreateCommand();
            // Columns and VALUES entries match by position: muid takes @MUID, altid takes @AltID,
            // active takes the literal 1, and every later column takes the placeholder of the same
            // name. Adding a column means adding it at the same position in both lists, creating
            // its parameter below, and setting its value in Insert.
            command.CommandText = 
                string.Format("INSERT INTO msm_BBoundary (muid,altid,active,typeno,groupno,gridtypeno,applyboundaryno,connectiontypeno,listname,loadcategoryno,sourcelocationno,sourcexcoor,sourceycoor,catchid,nodeid,linkid,distance,distributeno,kmix,catchloadno,openboundaryno,loadtypeno,description,variationno,constantvalue,cyclicvalue,dpprofileid,tsconnection,datatypename,timeseriesname,validityintervalno,validitybegin,validityend,startupno,startupvalue,startuptime,fraction" + ") VALUES (@MUID,@AltID,1,@TypeNo,@GroupNo,@GridTypeNo,@ApplyBoundaryNo,@ConnectionTypeNo,@ListName,@LoadCategoryNo,@SourceLocationNo,@SourceXCoor,@SourceYCoor,@CatchID,@NodeID,@LinkID,@Distance,@DistributeNo,@Kmix,@CatchLoadNo,@OpenBoundaryNo,@LoadTypeNo,@Description,@VariationNo,@ConstantValue,@CyclicValue,@DPProfileID,@TSConnection,@DataTypeName,@TimeseriesName,@ValidityIntervalNo,@ValidityBegin,@ValidityEnd,@StartupNo,@StartupValue,@StartupTime,@Fraction);" +
                                    "", GetGeomFromWKBFunction(), SRID, "geometry");

            // Parameters are created without values; Insert later finds each one by its name, so
            // every name here must spell the placeholder in the SQL exactly, including the @
            // prefix.
            IDataParameter parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@MUID";
            command.Parameters.Add(parameterMUID);
            // Reusing the variable is harmless: each CreateParameter call returns a new object,
            // and the one already added stays in the collection.
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@AltID";
            command.Parameters.Add(parameterMUID);

            // These follow the column order of the INSERT text, which makes a missing or extra
            // parameter easy to spot by comparing the two lists.
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@TypeNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@GroupNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@GridTypeNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@ApplyBoundaryNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@ConnectionTypeNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@ListName";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@LoadCategoryNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@SourceLocationNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@SourceXCoor";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@SourceYCoor";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@CatchID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@NodeID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@LinkID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@Distance";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@DistributeNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@Kmix";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@CatchLoadNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@OpenBoundaryNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@LoadTypeNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@Description";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@VariationNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@ConstantValue";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@CyclicValue";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@DPProfileID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@TSConnection";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@DataTypeName";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@TimeseriesName";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@ValidityIntervalNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@ValidityBegin";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@ValidityEnd";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@StartupNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@StartupValue";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@StartupTime";
            command.Parameters.Add(parameterMUID);
            // @Fraction closes both the placeholder list and this sequence; a placeholder with no
            // parameter created here would leave Insert's lookup of that name without a match.
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@Fraction";
            command.Parameters.Add(parameterMUID);


            // The command goes back with every parameter unset; Insert assigns all of them before
            // each execution.
            return command;
        }

        /// <summary>
        /// Inserts all items as msm_BBoundary rows in one statement and executes it immediately.
        /// Every item must actually be an msm_BBoundary: the as-cast below yields null for anything
        /// else, the first member access on it throws NullReferenceException, and nothing has been
        /// executed by then because the statement runs only after the loop.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_BBoundary, msm_BBoundary first)
        {
            // Any() reads the start of the sequence and the loop enumerates it again, so a lazily
            // produced sequence is evaluated twice.
            if (!mymsm_BBoundary.Any())
            {
                // Null means no statement was built or run, so callers must check the result
                // before using it.
                return null;
            }

            // A fresh command on each call, since its parameter set depends on how many items are
            // passed.
            var command = DbConnection.CreateCommand();
            var commandText = new StringBuilder();
            int curAltId = -1;
                // The AltID of the current alternative for this table; the -1 just above is
                // replaced at once, so the -1 comparison in the loop depends only on the value
                // returned here.
                curAltId = _scenarioManager.GetCurrentAlternative("msm_BBoundary").AltID;

            // Same column order as CreateCommand; every tuple appended below must list its values
            // in exactly this order.
            string columns = "INSERT INTO msm_BBoundary (muid,altid,active,typeno,groupno,gridtypeno,applyboundaryno,connectiontypeno,listname,loadcategoryno,sourcelocationno,sourcexcoor,sourceycoor,catchid,nodeid,linkid,distance,distributeno,kmix,catchloadno,openboundaryno,loadtypeno,description,variationno,constantvalue,cyclicvalue,dpprofileid,tsconnection,datatypename,timeseriesname,validityintervalno,validitybegin,validityend,startupno,startupvalue,startuptime,fraction" ;
            commandText.Append(columns);
            // Tuples follow this, each written as a parenthesised list and ended with a comma that
            // the code after the loop trims from the last one.
            commandText.Append(") VALUES ");
            // Position of the item in the sequence, used as the suffix that keeps parameter names
            // unique across rows.
            var index = 0;
            foreach ( var data in mymsm_BBoundary )
            {
                var mymsm_BBoundary1 = data as msm_BBoundary;
                // When the current alternative's AltID is not -1, it overwrites AltID on the
                // caller's object itself, so after the call every item reports that alternative.
                // Example: items holding AltID 2 and 4 with a current AltID of 7 are both inserted
                // with 7 and keep 7 afterwards.
                if ( curAltId != -1 )
                {
                    mymsm_BBoundary1.AltID = curAltId;
                }
                // Invariant culture keeps the suffix as plain digits whatever the thread culture,
                // so text and parameter names agree: index 12 gives "12".
                string idString = index.ToString(CultureInfo.InvariantCulture);
                // Opens this item's tuple, with active again the literal 1; for the first item the
                // text so far ends with (@MUID0,@AltID0,1.
                commandText.Append("(@MUID" + idString + ",@AltID" + idString + ",1");

                // Each parameter carries the same suffix as its placeholder and gets its value
                // immediately, unlike CreateCommand, where values are assigned later.
                IDataParameter parameter= command.CreateParameter();
                parameter.ParameterName = "@MUID" + idString;
                parameter.Value = mymsm_BBoundary1.MUID;
                command.Parameters.Add(parameter);

                // AltID is read after the possible overwrite above, so the row stores the current
                // alternative whenever one applied.
                parameter= command.CreateParameter();
                parameter.ParameterName = "@AltID" + idString;
                parameter.Value = mymsm_BBoundary1.AltID;
                command.Parameters.Add(parameter);

                // From here each column repeats one pattern: append ",@Name" plus the suffix to
                // the text, then add a parameter of that same name holding the item's value. Both
                // halves must change together, or the statement refers to a parameter that does
                // not exist.
                commandText.Append(",@TypeNo" + idString);

                // The item's property is assigned as it is, with no conversion here, so how each
                // type is stored is left to the provider.
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TypeNo" + idString;
                parameter.Value = mymsm_BBoundary1.TypeNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@GroupNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@GroupNo" + idString;
                parameter.Value = mymsm_BBoundary1.GroupNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@GridTypeNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@GridTypeNo" + idString;
                parameter.Value = mymsm_BBoundary1.GridTypeNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@ApplyBoundaryNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@ApplyBoundaryNo" + idString;
                parameter.Value = mymsm_BBoundary1.ApplyBoundaryNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@ConnectionTypeNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@ConnectionTypeNo" + idString;
                parameter.Value = mymsm_BBoundary1.ConnectionTypeNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@ListName" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@ListName" + idString;
                parameter.Value = mymsm_BBoundary1.ListName;
                command.Parameters.Add(parameter);
                commandText.Append(",@LoadCategoryNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@LoadCategoryNo" + idString;
                parameter.Value = mymsm_BBoundary1.LoadCategoryNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@SourceLocationNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@SourceLocationNo" + idString;
                parameter.Value = mymsm_BBoundary1.SourceLocationNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@SourceXCoor" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@SourceXCoor" + idString;
                parameter.Value = mymsm_BBoundary1.SourceXCoor;
                command.Parameters.Add(parameter);
                commandText.Append(",@SourceYCoor" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@SourceYCoor" + idString;
                parameter.Value = mymsm_BBoundary1.SourceYCoor;
                command.Parameters.Add(parameter);
                commandText.Append(",@CatchID" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@CatchID" + idString;
                parameter.Value = mymsm_BBoundary1.CatchID;
                command.Parameters.Add(parameter);
                commandText.Append(",@NodeID" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@NodeID" + idString;
                parameter.Value = mymsm_BBoundary1.NodeID;
                command.Parameters.Add(parameter);
                commandText.Append(",@LinkID" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@LinkID" + idString;
                parameter.Value = mymsm_BBoundary1.LinkID;
                command.Parameters.Add(parameter);
                commandText.Append(",@Distance" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@Distance" + idString;
                parameter.Value = mymsm_BBoundary1.Distance;
                command.Parameters.Add(parameter);
                commandText.Append(",@DistributeNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@DistributeNo" + idString;
                parameter.Value = mymsm_BBoundary1.DistributeNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@Kmix" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@Kmix" + idString;
                parameter.Value = mymsm_BBoundary1.Kmix;
                command.Parameters.Add(parameter);
                commandText.Append(",@CatchLoadNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@CatchLoadNo" + idString;
                parameter.Value = mymsm_BBoundary1.CatchLoadNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@OpenBoundaryNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@OpenBoundaryNo" + idString;
                parameter.Value = mymsm_BBoundary1.OpenBoundaryNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@LoadTypeNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@LoadTypeNo" + idString;
                parameter.Value = mymsm_BBoundary1.LoadTypeNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@Description" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@Description" + idString;
                parameter.Value = mymsm_BBoundary1.Description;
                command.Parameters.Add(parameter);
                commandText.Append(",@VariationNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@VariationNo" + idString;
                parameter.Value = mymsm_BBoundary1.VariationNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@ConstantValue" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@ConstantValue" + idString;
                parameter.Value = mymsm_BBoundary1.ConstantValue;
                command.Parameters.Add(parameter);
                commandText.Append(",@CyclicValue" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@CyclicValue" + idString;
                parameter.Value = mymsm_BBoundary1.CyclicValue;
                command.Parameters.Add(parameter);
                commandText.Append(",@DPProfileID" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@DPProfileID" + idString;
                parameter.Value = mymsm_BBoundary1.DPProfileID;
                command.Parameters.Add(parameter);
                commandText.Append(",@TSConnection" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@TSConnection" + idString;
                parameter.Value = mymsm_BBoundary1.TSConnection;
                command.Parameters.Add(parameter);
                commandText.Append(",@DataTypeName" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@DataTypeName" + idString;
                parameter.Value = mymsm_BBoundary1.DataTypeName;
                command.Parameters.Add(parameter);
                commandText.Append(",@TimeseriesName" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@TimeseriesName" + idString;
                parameter.Value = mymsm_BBoundary1.TimeseriesName;
                command.Parameters.Add(parameter);
                commandText.Append(",@ValidityIntervalNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@ValidityIntervalNo" + idString;
                parameter.Value = mymsm_BBoundary1.ValidityIntervalNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@ValidityBegin" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@ValidityBegin" + idString;
                parameter.Value = mymsm_BBoundary1.ValidityBegin;
                command.Parameters.Add(parameter);
                commandText.Append(",@ValidityEnd" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@ValidityEnd" + idString;
                parameter.Value = mymsm_BBoundary1.ValidityEnd;
                command.Parameters.Add(parameter);
                commandText.Append(",@StartupNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@StartupNo" + idString;
                parameter.Value = mymsm_BBoundary1.StartupNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@StartupValue" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@StartupValue" + idString;
                parameter.Value = mymsm_BBoundary1.StartupValue;
                command.Parameters.Add(parameter);
                commandText.Append(",@StartupTime" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@StartupTime" + idString;
                parameter.Value = mymsm_BBoundary1.StartupTime;
                command.Parameters.Add(parameter);
                // @Fraction is the last column; for the second item the tuple now ends with
                // ,@Fraction1.
                commandText.Append(",@Fraction" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@Fraction" + idString;
                parameter.Value = mymsm_BBoundary1.Fraction;
                command.Parameters.Add(parameter);
                // Closes the tuple and adds a separator; two items give VALUES
                // (@MUID0,...,@Fraction0),(@MUID1,...,@Fraction1), before trimming.
                commandText.Append("),");
                // Advancing only at the end keeps every name within one tuple on the same suffix.
                index++;
            }
            // Drops the comma after the last tuple. This relies on the early return: with no items
            // the text would end in "VALUES " and this would remove the space instead, leaving no
            // tuples at all.
            commandText.Remove(commandText.Length - 1, 1);

            // The text is assigned only now, because the tuples are known only after the loop has
            // visited every item.
            command.CommandText = commandText.ToString();
            // Runs at once on DbConnection; the affected-row count returned by ExecuteNonQuery is
            // not used.
            command.ExecuteNonQuery();
            
            
            // The returned command has already executed; running it again would issue the same
            // INSERT with the same values a second time.
            return command;
        }


        /// <summary>
        /// Writes one msm_BBoundary row, or, when the row's AltID is not the current alternative
        /// and copy mode is off, sets Active to 1 for that MUID in the row's alternative through
        /// SetValueOfAlternative. The ref command lets a caller inserting many rows pass the same
        /// command back each time, so CreateCommand runs only on the first call. The method itself
        /// has no false path, so any failure can only arrive as an exception.
        /// </summary>
        public bool Insert(msm_BBoundary mymsm_BBoundary, ref IDbCommand command)
        {
            
            // Looked up on every call, so a change of current alternative between two calls takes
            // effect immediately.
            int curAltId = _scenarioManager.GetCurrentAlternative("msm_BBoundary").AltID;
            // Copy mode inserts every row regardless of AltID; otherwise only rows of the current
            // alternative are inserted. With a current AltID of 3, a row with AltID 3 is inserted
            // and a row with AltID 5 goes to the else branch.
            if ( _dbCopyMode || curAltId == mymsm_BBoundary.AltID)
            {
                // A command passed in must come from the msm_BBoundary CreateCommand, because each
                // value below is set by looking up that overload's parameter names. Unlike
                // MultiInsert, the row keeps its own AltID.
                if ( command == null )
                {
                    // Created once and handed back through ref; later calls that pass it back skip
                    // this and only replace the parameter values.
                    command = this.CreateCommand(mymsm_BBoundary);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_BBoundary.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value = mymsm_BBoundary.AltID;
                
                ((IDataParameter) command.Parameters["@TypeNo"]).Value = mymsm_BBoundary.TypeNo;
                ((IDataParameter) command.Parameters["@GroupNo"]).Value = mymsm_BBoundary.GroupNo;
                ((IDataParameter) command.Parameters["@GridTypeNo"]).Value = mymsm_BBoundary.GridTypeNo;
                ((IDataParameter) command.Parameters["@ApplyBoundaryNo"]).Value = mymsm_BBoundary.ApplyBoundaryNo;
                ((IDataParameter) command.Parameters["@ConnectionTypeNo"]).Value = mymsm_BBoundary.ConnectionTypeNo;
                ((IDataParameter) command.Parameters["@ListName"]).Value = mymsm_BBoundary.ListName;
                ((IDataParameter) command.Parameters["@LoadCategoryNo"]).Value = mymsm_BBoundary.LoadCategoryNo;
                ((IDataParameter) command.Parameters["@SourceLocationNo"]).Value = mymsm_BBoundary.SourceLocationNo;
                ((IDataParameter) command.Parameters["@SourceXCoor"]).Value = mymsm_BBoundary.SourceXCoor;
                ((IDataParameter) command.Parameters["@SourceYCoor"]).Value = mymsm_BBoundary.SourceYCoor;
                ((IDataParameter) command.Parameters["@CatchID"]).Value = mymsm_BBoundary.CatchID;
                ((IDataParameter) command.Parameters["@NodeID"]).Value = mymsm_BBoundary.NodeID;
                ((IDataParameter) command.Parameters["@LinkID"]).Value = mymsm_BBoundary.LinkID;
                ((IDataParameter) command.Parameters["@Distance"]).Value = mymsm_BBoundary.Distance;
                ((IDataParameter) command.Parameters["@DistributeNo"]).Value = mymsm_BBoundary.DistributeNo;
                ((IDataParameter) command.Parameters["@Kmix"]).Value = mymsm_BBoundary.Kmix;
                ((IDataParameter) command.Parameters["@CatchLoadNo"]).Value = mymsm_BBoundary.CatchLoadNo;
                ((IDataParameter) command.Parameters["@OpenBoundaryNo"]).Value = mymsm_BBoundary.OpenBoundaryNo;
                ((IDataParameter) command.Parameters["@LoadTypeNo"]).Value = mymsm_BBoundary.LoadTypeNo;
                ((IDataParameter) command.Parameters["@Description"]).Value = mymsm_BBoundary.Description;
                ((IDataParameter) command.Parameters["@VariationNo"]).Value = mymsm_BBoundary.VariationNo;
                ((IDataParameter) command.Parameters["@ConstantValue"]).Value = mymsm_BBoundary.ConstantValue;
                ((IDataParameter) command.Parameters["@CyclicValue"]).Value = mymsm_BBoundary.CyclicValue;
                ((IDataParameter) command.Parameters["@DPProfileID"]).Value = mymsm_BBoundary.DPProfileID;
                ((IDataParameter) command.Parameters["@TSConnection"]).Value = mymsm_BBoundary.TSConnection;
                ((IDataParameter) command.Parameters["@DataTypeName"]).Value = mymsm_BBoundary.DataTypeName;
                ((IDataParameter) command.Parameters["@TimeseriesName"]).Value = mymsm_BBoundary.TimeseriesName;
                ((IDataParameter) command.Parameters["@ValidityIntervalNo"]).Value = mymsm_BBoundary.ValidityIntervalNo;
                ((IDataParameter) command.Parameters["@ValidityBegin"]).Value = mymsm_BBoundary.ValidityBegin;
                ((IDataParameter) command.Parameters["@ValidityEnd"]).Value = mymsm_BBoundary.ValidityEnd;
                ((IDataParameter) command.Parameters["@StartupNo"]).Value = mymsm_BBoundary.StartupNo;
                ((IDataParameter) command.Parameters["@StartupValue"]).Value = mymsm_BBoundary.StartupValue;
                ((IDataParameter) command.Parameters["@StartupTime"]).Value = mymsm_BBoundary.StartupTime;
                ((IDataParameter) command.Parameters["@Fraction"]).Value = mymsm_BBoundary.Fraction;

                // Executes with the values just set, which stay on the command until the next call
                // overwrites them; outside copy mode the AltID written here equals the current
                // alternative.
                command.ExecuteNonQuery();
            }
            else
            {
                // Nothing is inserted on this path and the command is left as passed, so a null
                // command stays null for the caller's next call.
                SetValueOfAlternative("msm_BBoundary", mymsm_BBoundary.MUID, "Active", 1, mymsm_BBoundary.AltID, null);
            }

            // Always true, so callers cannot tell from the result which branch ran.
            return true;
        }


        /// <summary>
        /// Same pattern as the msm_BBoundary overload, here for msm_WQBoundaryProperties: a
        /// single-row INSERT with named placeholders and unset parameters, to be filled by name
        /// before it is executed.
        /// </summary>
        public IDbCommand CreateCommand(msm_WQBoundaryProperties mymsm_WQBoundaryProperties)
        {
            var command = DbConnection.CreateCommand();
            // Positional mapping again: muid takes @MUID, altid @AltID, active the literal 1, and
            // boundaryid through fraction each take the placeholder of the same name.
            command.CommandText = 
                string.Format("INSERT INTO msm_WQBoundaryProperties (muid,altid,active,boundaryid,wqboundarytypeno,description,variationno,constantvalue,cyclicvalue,dpprofileid,trapcomponentid,trapfractionid,tsconnection,datatypename,timeseriesname,startupno,startupvalue,startuptime,fraction" + ") VALUES (@MUID,@AltID,1,@BoundaryID,@WQBoundaryTypeNo,@Description,@VariationNo,@ConstantValue,@CyclicValue,@DPProfileID,@TrapComponentID,@TrapFractionID,@TSConnection,@DataTypeName,@TimeseriesName,@StartupNo,@StartupValue,@StartupTime,@Fraction);" +
                                    "", GetGeomFromWKBFunction(), SRID, "geometry");

            // Names here must match the placeholders exactly, since whoever fills this command
            // looks each parameter up by its name.
            IDataParameter parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@MUID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@AltID";
            command.Parameters.Add(parameterMUID);

            // Continues in the column order of the INSERT text, from @BoundaryID to @Fraction.
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@BoundaryID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@WQBoundaryTypeNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@Description";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@VariationNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@ConstantValue";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@CyclicValue";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@DPProfileID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@TrapComponentID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@TrapFractionID";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@TSConnection";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@DataTypeName";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@TimeseriesName";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@StartupNo";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@StartupValue";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@StartupTime";
            command.Parameters.Add(parameterMUID);
            parameterMUID = command.CreateParameter();
            parameterMUID.ParameterName = "@Fraction";
            command.Parameters.Add(parameterMUID);


            // Returned with every parameter unset.
            return command;
        }

        /// <summary>
        /// Bulk counterpart for msm_WQBoundaryProperties: one INSERT holding a suffixed tuple per
        /// item, executed at once. Every item must be an msm_WQBoundaryProperties, or the as-cast
        /// yields null and the first member access on it throws before anything runs.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_WQBoundaryProperties, msm_WQBoundaryProperties first)
        {
            // Empty input returns null without touching the connection; the guard also keeps the
            // comma trim after the loop from cutting into "VALUES ".
            if (!mymsm_WQBoundaryProperties.Any())
            {
                return null;
            }

            var command = DbConnection.CreateCommand();
            var commandText = new StringBuilder();
            // The current alternative is looked up by this table's own name, and the -1 comparison
            // in the loop depends on the AltID it returns.
            int curAltId = _scenarioManager.GetCurrentAlternative("msm_WQBoundaryProperties").AltID;

            // Column order that every tuple built below must follow.
            string columns = "INSERT INTO msm_WQBoundaryProperties (muid,altid,active,boundaryid,wqboundarytypeno,description,variationno,constantvalue,cyclicvalue,dpprofileid,trapcomponentid,trapfractionid,tsconnection,datatypename,timeseriesname,startupno,startupvalue,startuptime,fraction" ;
            commandText.Append(columns);
            commandText.Append(") VALUES ");
            var index = 0;
            foreach ( var data in mymsm_WQBoundaryProperties )
            {
                var mymsm_WQBoundaryProperties1 = data as msm_WQBoundaryProperties;
                // As in the boundary overload, an AltID other than -1 overwrites AltID on the
                // caller's objects before it is bound; a current AltID of 7 turns every item's
                // AltID into 7.
                if ( curAltId != -1 )
                {
                    mymsm_WQBoundaryProperties1.AltID = curAltId;
                }
                // Invariant-culture suffix shared by all names in this item's tuple: item 0 uses
                // @MUID0, @BoundaryID0 and so on.
                string idString = index.ToString(CultureInfo.InvariantCulture);
                // Opens the tuple with muid, altid and the literal 1 for active.
                commandText.Append("(@MUID" + idString + ",@AltID" + idString + ",1");

                IDataParameter parameter= command.CreateParameter();
                parameter.ParameterName = "@MUID" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.MUID;
                command.Parameters.Add(parameter);

                parameter= command.CreateParameter();
                parameter.ParameterName = "@AltID" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.AltID;
                command.Parameters.Add(parameter);

                // Each column appends its suffixed placeholder to the text and adds a parameter of
                // the same name holding the item's value; the two must stay paired.
                commandText.Append(",@BoundaryID" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@BoundaryID" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.BoundaryID;
                command.Parameters.Add(parameter);
                commandText.Append(",@WQBoundaryTypeNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@WQBoundaryTypeNo" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.WQBoundaryTypeNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@Description" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@Description" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.Description;
                command.Parameters.Add(parameter);
                commandText.Append(",@VariationNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@VariationNo" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.VariationNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@ConstantValue" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@ConstantValue" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.ConstantValue;
                command.Parameters.Add(parameter);
                commandText.Append(",@CyclicValue" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@CyclicValue" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.CyclicValue;
                command.Parameters.Add(parameter);
                commandText.Append(",@DPProfileID" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@DPProfileID" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.DPProfileID;
                command.Parameters.Add(parameter);
                commandText.Append(",@TrapComponentID" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@TrapComponentID" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.TrapComponentID;
                command.Parameters.Add(parameter);
                commandText.Append(",@TrapFractionID" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@TrapFractionID" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.TrapFractionID;
                command.Parameters.Add(parameter);
                commandText.Append(",@TSConnection" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@TSConnection" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.TSConnection;
                command.Parameters.Add(parameter);
                commandText.Append(",@DataTypeName" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@DataTypeName" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.DataTypeName;
                command.Parameters.Add(parameter);
                commandText.Append(",@TimeseriesName" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@TimeseriesName" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.TimeseriesName;
                command.Parameters.Add(parameter);
                commandText.Append(",@StartupNo" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@StartupNo" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.StartupNo;
                command.Parameters.Add(parameter);
                commandText.Append(",@StartupValue" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@StartupValue" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.StartupValue;
                command.Parameters.Add(parameter);
                commandText.Append(",@StartupTime" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@StartupTime" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.StartupTime;
                command.Parameters.Add(parameter);
                commandText.Append(",@Fraction" + idString);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@Fraction" + idString;
                parameter.Value = mymsm_WQBoundaryProperties1.Fraction;
                command.Parameters.Add(parameter);
                // Closes the tuple with a trailing comma; for three items the text ends with the
                // tuples for suffixes 0, 1 and 2, each followed by a comma.
                commandText.Append("),");
                index++;
            }
            // Removes that last comma, which is present because the early return guarantees at
            // least one tuple was written.
            commandText.Remove(commandText.Length - 1, 1);

            command.CommandText = commandText.ToString();
            // Executes immediately; the affected-row count is discarded.
            command.ExecuteNonQuery();
            
            
            // Hands back a command that has already run, so executing it again would repeat the
            // insert.
            return command;
        }

    }
}
