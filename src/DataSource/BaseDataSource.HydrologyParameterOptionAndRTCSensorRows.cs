/*
 * Inserts rows into the msm_HParB, msm_HParC, msm_Option and msm_RTCSensor tables over the shared
 * DbConnection, either one row per call or many rows in one statement. The single-row Insert
 * methods bind an item's values into a parameterized command built by CreateCommand; the caller
 * holds that command through a ref parameter and passes it back, so later rows reuse it. Those
 * methods write a row only in copy mode or when the item's AltID matches the scenario manager's
 * current alternative for that table; otherwise they only set Active to 1 for the item's MUID in
 * its own alternative. The MultiInsert methods instead stamp every item with the current
 * alternative's id and send all items as one INSERT, with a numbered parameter set per row. Every
 * inserted row gets active = 1 as a literal.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Services.DataSourceTableDefinition;
using LANNOLOR.Amelia.DataModule.Services.DataSourceTables;
using LANNOLOR.Amelia.Infrastructure.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource:IDataSource
    {
        #region Table msm_HParB
        #region Insert
        #region InsertMultiple
        /// <summary>
        /// Builds one multi-row INSERT for all given items, runs it, and returns the executed
        /// command, while an empty sequence returns null and runs nothing. For three items the text
        /// becomes "INSERT INTO msm_HParB (...) VALUES (row0),(row1),(row2)", with 28 parameters
        /// per row and 84 in all.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_HParB,msm_HParB first)
        {
            // The empty check must come first: with no rows, the comma removal at the end would
            // cut the space after VALUES and leave an incomplete statement.
            if (!mymsm_HParB.Any()){
                return null;
            }

            // One command collects every row's parameters, so each parameter name must be unique
            // across rows, which the numeric suffix below ensures.
            IDbCommand command = DbConnection.CreateCommand();
            var commandTextBuilder = new StringBuilder();
            var altId = -1;

            // The current alternative of msm_HParB is looked up once for the whole batch and later
            // written into every item's AltID, replacing what the caller set.
            altId = _scenarioManager.GetCurrentAlternative("msm_HParB").AltID;
            
            // The column order here fixes the order in which each row's placeholders are appended
            // below; muid, altid and active lead, and the closing parenthesis is added separately.
            string insertQuery = "INSERT INTO msm_HParB (muid,altid,active,wetsteep,wetflat,wetsmall,wetmedium,wetlarge,storageflat,storagesmall,storagemedium,storagelarge,infmaxsmall,infmaxmedium,infmaxlarge,infminsmall,infminmedium,infminlarge,infexpwetsmall,infexpwetmedium,infexpwetlarge,infexpdrysmall,infexpdrymedium,infexpdrylarge,manningsteep,manningflat,manningsmall,manningmedium,manninglarge";
            
            commandTextBuilder.Append(insertQuery);
            commandTextBuilder.Append(") VALUES ");
            // i counts the rows written so far and becomes the name suffix: row 0 gets @MUID0,
            // @AltID0, @WetSteep0, row 1 gets @MUID1 and so on.
            int i = 0;
            // The sequence is enumerated here a second time after Any, so a lazily produced source
            // must yield the same items on both passes.
            foreach (IMUData msmhparb in mymsm_HParB)
            {
                // Every element must be an msm_HParB, because the property reads below need a
                // non-null item.
                msm_HParB item = msmhparb as msm_HParB;
                // A current AltID of -1 leaves each item's own AltID in place; any other value
                // overwrites it on the caller's object, so the change stays visible after the
                // call.
                if (altId != -1)
                {
                    item.AltID = altId;
                }
                // Invariant formatting keeps the suffix as plain digits whatever the thread
                // culture.
                string suffix = i.ToString(CultureInfo.InvariantCulture);
                // Opens the row tuple; the third value is the literal 1, so every row is stored
                // with active = 1 and needs no parameter for it.
                commandTextBuilder.Append("(@MUID" +suffix + ",@AltID" + suffix + ",1");
                IDbDataParameter param;
                param = command.CreateParameter();
                param.ParameterName = "@MUID"+ suffix;
                param.Value = item.MUID;
                command.Parameters.Add(param);
                param = command.CreateParameter();
                param.ParameterName = "@AltID" + suffix;
                param.Value = item.AltID;
                command.Parameters.Add(param);
                // Each block from here appends a placeholder and adds a parameter of the same name
                // holding the item's value. A placeholder without a matching parameter breaks the
                // statement, and one out of column order stores values in the wrong columns.
                commandTextBuilder.Append(",@WetSteep" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@WetSteep" + suffix;
                param.Value = item.WetSteep;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@WetFlat" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@WetFlat" + suffix;
                param.Value = item.WetFlat;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@WetSmall" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@WetSmall" + suffix;
                param.Value = item.WetSmall;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@WetMedium" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@WetMedium" + suffix;
                param.Value = item.WetMedium;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@WetLarge" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@WetLarge" + suffix;
                param.Value = item.WetLarge;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@StorageFlat" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@StorageFlat" + suffix;
                param.Value = item.StorageFlat;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@StorageSmall" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@StorageSmall" + suffix;
                param.Value = item.StorageSmall;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@StorageMedium" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@StorageMedium" + suffix;
                param.Value = item.StorageMedium;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@StorageLarge" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@StorageLarge" + suffix;
                param.Value = item.StorageLarge;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfMaxSmall" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfMaxSmall" + suffix;
                param.Value = item.InfMaxSmall;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfMaxMedium" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfMaxMedium" + suffix;
                param.Value = item.InfMaxMedium;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfMaxLarge" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfMaxLarge" + suffix;
                param.Value = item.InfMaxLarge;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfMinSmall" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfMinSmall" + suffix;
                param.Value = item.InfMinSmall;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfMinMedium" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfMinMedium" + suffix;
                param.Value = item.InfMinMedium;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfMinLarge" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfMinLarge" + suffix;
                param.Value = item.InfMinLarge;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfExpWetSmall" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfExpWetSmall" + suffix;
                param.Value = item.InfExpWetSmall;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfExpWetMedium" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfExpWetMedium" + suffix;
                param.Value = item.InfExpWetMedium;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfExpWetLarge" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfExpWetLarge" + suffix;
                param.Value = item.InfExpWetLarge;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfExpDrySmall" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfExpDrySmall" + suffix;
                param.Value = item.InfExpDrySmall;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfExpDryMedium" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfExpDryMedium" + suffix;
                param.Value = item.InfExpDryMedium;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfExpDryLarge" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfExpDryLarge" + suffix;
                param.Value = item.InfExpDryLarge;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@ManningSteep" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@ManningSteep" + suffix;
                param.Value = item.ManningSteep;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@ManningFlat" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@ManningFlat" + suffix;
                param.Value = item.ManningFlat;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@ManningSmall" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@ManningSmall" + suffix;
                param.Value = item.ManningSmall;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@ManningMedium" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@ManningMedium" + suffix;
                param.Value = item.ManningMedium;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@ManningLarge" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@ManningLarge" + suffix;
                param.Value = item.ManningLarge;
                command.Parameters.Add(param);

                // Every row ends with "),", so after the last row the text has one comma too many.
                commandTextBuilder.Append("),");
                i++;
            }

            // Drops that final comma; the Any check guarantees at least one row, so the last
            // character is always that comma. For two rows, "...,@ManningLarge1)," becomes
            // "...,@ManningLarge1)".
            commandTextBuilder.Remove(commandTextBuilder.Length - 1, 1);
            command.CommandText = commandTextBuilder.ToString();
            // Runs all rows at once and discards the affected-row count; the returned command
            // still holds every numbered parameter.
            command.ExecuteNonQuery();
            return command;
        }
        #endregion
        /// <summary>
        /// Writes one msm_HParB row and returns true on either branch. The caller passes a null
        /// command on the first call and keeps the one assigned here through ref, so later calls
        /// only rebind the parameter values on the same prepared INSERT.
        /// </summary>
        public bool Insert(msm_HParB mymsm_HParB, ref IDbCommand command)
        {
            // Unlike MultiInsert, this path never rewrites the item's AltID; it only compares it
            // with the current alternative.
            int altId = _scenarioManager.GetCurrentAlternative("msm_HParB").AltID;
            // Copy mode inserts regardless of alternative; otherwise a full row is written only
            // when the item belongs to the current alternative.
            if (_dbCopyMode || altId == mymsm_HParB.AltID)
            {
                if (command == null)
                {
                    // Built once per caller-held command; the parameter names set below must be
                    // exactly the ones this builder registers.
                    command = CreateCommand(mymsm_HParB);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_HParB.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value = mymsm_HParB.AltID;
                ((IDataParameter) command.Parameters["@WetSteep"]).Value = mymsm_HParB.WetSteep;
                ((IDataParameter) command.Parameters["@WetFlat"]).Value = mymsm_HParB.WetFlat;
                ((IDataParameter) command.Parameters["@WetSmall"]).Value = mymsm_HParB.WetSmall;
                ((IDataParameter) command.Parameters["@WetMedium"]).Value = mymsm_HParB.WetMedium;
                ((IDataParameter) command.Parameters["@WetLarge"]).Value = mymsm_HParB.WetLarge;
                ((IDataParameter) command.Parameters["@StorageFlat"]).Value = mymsm_HParB.StorageFlat;
                ((IDataParameter) command.Parameters["@StorageSmall"]).Value = mymsm_HParB.StorageSmall;
                ((IDataParameter) command.Parameters["@StorageMedium"]).Value = mymsm_HParB.StorageMedium;
                ((IDataParameter) command.Parameters["@StorageLarge"]).Value = mymsm_HParB.StorageLarge;
                ((IDataParameter) command.Parameters["@InfMaxSmall"]).Value = mymsm_HParB.InfMaxSmall;
                ((IDataParameter) command.Parameters["@InfMaxMedium"]).Value = mymsm_HParB.InfMaxMedium;
                ((IDataParameter) command.Parameters["@InfMaxLarge"]).Value = mymsm_HParB.InfMaxLarge;
                ((IDataParameter) command.Parameters["@InfMinSmall"]).Value = mymsm_HParB.InfMinSmall;
                ((IDataParameter) command.Parameters["@InfMinMedium"]).Value = mymsm_HParB.InfMinMedium;
                ((IDataParameter) command.Parameters["@InfMinLarge"]).Value = mymsm_HParB.InfMinLarge;
                ((IDataParameter) command.Parameters["@InfExpWetSmall"]).Value = mymsm_HParB.InfExpWetSmall;
                ((IDataParameter) command.Parameters["@InfExpWetMedium"]).Value = mymsm_HParB.InfExpWetMedium;
                ((IDataParameter) command.Parameters["@InfExpWetLarge"]).Value = mymsm_HParB.InfExpWetLarge;
                ((IDataParameter) command.Parameters["@InfExpDrySmall"]).Value = mymsm_HParB.InfExpDrySmall;
                ((IDataParameter) command.Parameters["@InfExpDryMedium"]).Value = mymsm_HParB.InfExpDryMedium;
                ((IDataParameter) command.Parameters["@InfExpDryLarge"]).Value = mymsm_HParB.InfExpDryLarge;
                ((IDataParameter) command.Parameters["@ManningSteep"]).Value = mymsm_HParB.ManningSteep;
                ((IDataParameter) command.Parameters["@ManningFlat"]).Value = mymsm_HParB.ManningFlat;
                ((IDataParameter) command.Parameters["@ManningSmall"]).Value = mymsm_HParB.ManningSmall;
                ((IDataParameter) command.Parameters["@ManningMedium"]).Value = mymsm_HParB.ManningMedium;
                ((IDataParameter) command.Parameters["@ManningLarge"]).Value = mymsm_HParB.ManningLarge;

                // Each call sends one row, using the values bound just above.
                command.ExecuteNonQuery();
            }
            else
            {
                // For an item of another alternative no row is inserted. SetValueOfAlternative is
                // asked to set Active to 1 for this MUID in the item's own alternative, and the
                // command is left as it was, possibly still null.
                SetValueOfAlternative("msm_HParB", mymsm_HParB.MUID, "Active", 1, mymsm_HParB.AltID, null);
            }
            // The result does not tell the caller which branch ran.
            return true;
        }
        #endregion
        #endregion
        #region Table msm_HParC
        #region CreateCommand
        /// <summary>
        /// Prepares a one-row INSERT for msm_HParC with eleven named parameters and no values.
        /// Insert(msm_HParC) fills them by name and executes, so the same command serves many rows.
        /// </summary>
        public IDbCommand CreateCommand(msm_HParC mymsm_HParC)
        {
            var command = DbConnection.CreateCommand();
            // The VALUES list carries the literal 1 for active, so only muid, altid and the nine
            // data columns need parameters, in the same order as the column list.
            command.CommandText = string.Format("INSERT INTO msm_HParC (muid,altid,active,maxcap,rfactor,iloss,lagtime,infiltrno,mincap,wetcond,drycond,ctime) VALUES (@MUID,@AltID,1,@MaxCap,@Rfactor,@Iloss,@Lagtime,@InfiltrNo,@MinCap,@WetCond,@DryCond,@Ctime);",GetGeomFromWKBFunction(), SRID, "geometry");
            // Parameters are registered by name only; their value stays unset until Insert assigns
            // it before each execution.
            var param = command.CreateParameter();
            param.ParameterName = "@MUID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@MaxCap";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Rfactor";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Iloss";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Lagtime";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@InfiltrNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@MinCap";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@WetCond";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@DryCond";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Ctime";
            command.Parameters.Add(param);

            // The command is returned unexecuted.
            return command;
        }
        #endregion
        #region Insert
        #region InsertMultiple
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_HParC,msm_HParC first)
        {
            // Returning null on an empty sequence keeps the final comma removal from cutting into
            // "VALUES ".
            if (!mymsm_HParC.Any()){
                return null;
            }

            IDbCommand command = DbConnection.CreateCommand();
            var commandTextBuilder = new StringBuilder();
            var altId = -1;

            // One lookup of the msm_HParC current alternative serves every row in this batch.
            altId = _scenarioManager.GetCurrentAlternative("msm_HParC").AltID;
            
            string insertQuery = "INSERT INTO msm_HParC (muid,altid,active,maxcap,rfactor,iloss,lagtime,infiltrno,mincap,wetcond,drycond,ctime";
            
            commandTextBuilder.Append(insertQuery);
            commandTextBuilder.Append(") VALUES ");
            int i = 0;
            foreach (IMUData msmhparc in mymsm_HParC)
            {
                msm_HParC item = msmhparc as msm_HParC;
                // Items are stamped with the current AltID unless it is -1, and the caller's
                // objects keep the new value.
                if (altId != -1)
                {
                    item.AltID = altId;
                }
                string suffix = i.ToString(CultureInfo.InvariantCulture);
                // The row tuple starts with MUID, AltID and the constant active value 1.
                commandTextBuilder.Append("(@MUID" +suffix + ",@AltID" + suffix + ",1");
                IDbDataParameter param;
                param = command.CreateParameter();
                param.ParameterName = "@MUID"+ suffix;
                param.Value = item.MUID;
                command.Parameters.Add(param);
                param = command.CreateParameter();
                param.ParameterName = "@AltID" + suffix;
                param.Value = item.AltID;
                command.Parameters.Add(param);
                // From here the placeholder order follows maxcap through ctime in the column list
                // above.
                commandTextBuilder.Append(",@MaxCap" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@MaxCap" + suffix;
                param.Value = item.MaxCap;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@Rfactor" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@Rfactor" + suffix;
                param.Value = item.Rfactor;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@Iloss" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@Iloss" + suffix;
                param.Value = item.Iloss;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@Lagtime" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@Lagtime" + suffix;
                param.Value = item.Lagtime;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@InfiltrNo" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@InfiltrNo" + suffix;
                param.Value = item.InfiltrNo;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@MinCap" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@MinCap" + suffix;
                param.Value = item.MinCap;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@WetCond" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@WetCond" + suffix;
                param.Value = item.WetCond;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@DryCond" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@DryCond" + suffix;
                param.Value = item.DryCond;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@Ctime" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@Ctime" + suffix;
                param.Value = item.Ctime;
                command.Parameters.Add(param);

                commandTextBuilder.Append("),");
                i++;
            }

            // The loop has run at least once, so this always removes the comma after the last ")".
            commandTextBuilder.Remove(commandTextBuilder.Length - 1, 1);
            command.CommandText = commandTextBuilder.ToString();
            // All msm_HParC rows go to the database in this single execution.
            command.ExecuteNonQuery();
            return command;
        }
        #endregion
        /// <summary>
        /// Per-row counterpart of MultiInsert for msm_HParC: the ref command is created on first
        /// use and reused on later calls.
        /// </summary>
        public bool Insert(msm_HParC mymsm_HParC, ref IDbCommand command)
        {
            int altId = _scenarioManager.GetCurrentAlternative("msm_HParC").AltID;
            // Outside copy mode, an item from another alternative is not inserted but marked
            // active there.
            if (_dbCopyMode || altId == mymsm_HParC.AltID)
            {
                if (command == null)
                {
                    // The command is created only when the caller has none yet; later calls skip
                    // this step and reuse its parameters.
                    command = CreateCommand(mymsm_HParC);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_HParC.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value = mymsm_HParC.AltID;
                ((IDataParameter) command.Parameters["@MaxCap"]).Value = mymsm_HParC.MaxCap;
                ((IDataParameter) command.Parameters["@Rfactor"]).Value = mymsm_HParC.Rfactor;
                ((IDataParameter) command.Parameters["@Iloss"]).Value = mymsm_HParC.Iloss;
                ((IDataParameter) command.Parameters["@Lagtime"]).Value = mymsm_HParC.Lagtime;
                ((IDataParameter) command.Parameters["@InfiltrNo"]).Value = mymsm_HParC.InfiltrNo;
                ((IDataParameter) command.Parameters["@MinCap"]).Value = mymsm_HParC.MinCap;
                ((IDataParameter) command.Parameters["@WetCond"]).Value = mymsm_HParC.WetCond;
                ((IDataParameter) command.Parameters["@DryCond"]).Value = mymsm_HParC.DryCond;
                ((IDataParameter) command.Parameters["@Ctime"]).Value = mymsm_HParC.Ctime;

                // Sends the single row with the values just bound.
                command.ExecuteNonQuery();
            }
            else
            {
                // Sets Active to 1 for this MUID in the item's alternative instead of inserting a
                // row.
                SetValueOfAlternative("msm_HParC", mymsm_HParC.MUID, "Active", 1, mymsm_HParC.AltID, null);
            }
            // Returns true whether the row was inserted or only activated.
            return true;
        }
        #endregion
        #endregion
        #region Table msm_Option
        #region CreateCommand
        /// <summary>
        /// The smallest insert here: msm_Option rows carry only muid, altid and active, so two
        /// parameters suffice and active is fixed at 1.
        /// </summary>
        public IDbCommand CreateCommand(msm_Option mymsm_Option)
        {
            var command = DbConnection.CreateCommand();
            command.CommandText = string.Format("INSERT INTO msm_Option (muid,altid,active) VALUES (@MUID,@AltID,1);",GetGeomFromWKBFunction(), SRID, "geometry");
            var param = command.CreateParameter();
            param.ParameterName = "@MUID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID";
            command.Parameters.Add(param);

            return command;
        }
        #endregion
        #region Insert
        #region InsertMultiple
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_Option,msm_Option first)
        {
            // Empty input returns null without executing, which also keeps the trailing-comma
            // removal from damaging the statement.
            if (!mymsm_Option.Any()){
                return null;
            }

            IDbCommand command = DbConnection.CreateCommand();
            var commandTextBuilder = new StringBuilder();
            var altId = -1;

            // The current msm_Option alternative is applied to every item below unless it is -1.
            altId = _scenarioManager.GetCurrentAlternative("msm_Option").AltID;
            
            string insertQuery = "INSERT INTO msm_Option (muid,altid,active";
            
            commandTextBuilder.Append(insertQuery);
            commandTextBuilder.Append(") VALUES ");
            int i = 0;
            foreach (IMUData msmoption in mymsm_Option)
            {
                msm_Option item = msmoption as msm_Option;
                if (altId != -1)
                {
                    item.AltID = altId;
                }
                string suffix = i.ToString(CultureInfo.InvariantCulture);
                // No further columns follow, so each row is just the two parameters and the
                // literal 1.
                commandTextBuilder.Append("(@MUID" +suffix + ",@AltID" + suffix + ",1");
                IDbDataParameter param;
                param = command.CreateParameter();
                param.ParameterName = "@MUID"+ suffix;
                param.Value = item.MUID;
                command.Parameters.Add(param);
                param = command.CreateParameter();
                param.ParameterName = "@AltID" + suffix;
                param.Value = item.AltID;
                command.Parameters.Add(param);

                commandTextBuilder.Append("),");
                i++;
            }

            // Removes the comma left after the final row.
            commandTextBuilder.Remove(commandTextBuilder.Length - 1, 1);
            command.CommandText = commandTextBuilder.ToString();
            command.ExecuteNonQuery();
            return command;
        }
        #endregion
        /// <summary>
        /// Writes one msm_Option row per call through the caller's reusable command. When copy mode
        /// is off and the item belongs to another alternative, it updates the Active flag instead.
        /// </summary>
        public bool Insert(msm_Option mymsm_Option, ref IDbCommand command)
        {
            int altId = _scenarioManager.GetCurrentAlternative("msm_Option").AltID;
            if (_dbCopyMode || altId == mymsm_Option.AltID)
            {
                if (command == null)
                {
                    command = CreateCommand(mymsm_Option);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value = mymsm_Option.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value = mymsm_Option.AltID;

                // Inserts this row with the MUID and AltID just bound.
                command.ExecuteNonQuery();
            }
            else
            {
                // Activates the MUID in the item's own alternative rather than inserting a row.
                SetValueOfAlternative("msm_Option", mymsm_Option.MUID, "Active", 1, mymsm_Option.AltID, null);
            }
            return true;
        }
        #endregion
        #endregion
        #region Table msm_RTCSensor
        #region CreateCommand
        /// <summary>
        /// Prepares a reusable one-row INSERT for msm_RTCSensor with sixteen named parameters,
        /// covering muid, altid and fourteen data columns, while active is the literal 1.
        /// </summary>
        public IDbCommand CreateCommand(msm_RTCSensor mymsm_RTCSensor)
        {
            var command = DbConnection.CreateCommand();
            command.CommandText = string.Format("INSERT INTO msm_RTCSensor (muid,altid,active,typeno,locationno,nodelocationid,linklocationid,weirlocationid,orificelocationid,valvelocationid,pumplocationid,componentid,ruleid,tsfilename,tsitemname,chainage,description) VALUES (@MUID,@AltID,1,@TypeNo,@LocationNo,@NodeLocationID,@LinkLocationID,@WeirLocationID,@OrificeLocationID,@ValveLocationID,@PumpLocationID,@ComponentID,@RuleID,@TSFileName,@TSItemName,@Chainage,@Description);",GetGeomFromWKBFunction(), SRID, "geometry");
            // Parameters are only named here, so the user of the command must set every value by
            // these names before executing it.
            var param = command.CreateParameter();
            param.ParameterName = "@MUID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@TypeNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@LocationNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@NodeLocationID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@LinkLocationID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@WeirLocationID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@OrificeLocationID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ValveLocationID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@PumpLocationID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ComponentID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@RuleID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@TSFileName";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@TSItemName";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Chainage";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Description";
            command.Parameters.Add(param);

            return command;
        }
        #endregion
        #region Insert
        #region InsertMultiple
        /// <summary>
        /// Batch insert for msm_RTCSensor with 16 parameters per row, so 10 items give 160
        /// parameters in one command, all executed at once.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_RTCSensor,msm_RTCSensor first)
        {
            // Guards the empty case, where there would be no row to close and no comma to strip.
            if (!mymsm_RTCSensor.Any()){
                return null;
            }

            IDbCommand command = DbConnection.CreateCommand();
            var commandTextBuilder = new StringBuilder();
            var altId = -1;

            // Looked up once; every item below gets this AltID unless it is -1.
            altId = _scenarioManager.GetCurrentAlternative("msm_RTCSensor").AltID;
            
            string insertQuery = "INSERT INTO msm_RTCSensor (muid,altid,active,typeno,locationno,nodelocationid,linklocationid,weirlocationid,orificelocationid,valvelocationid,pumplocationid,componentid,ruleid,tsfilename,tsitemname,chainage,description";
            
            commandTextBuilder.Append(insertQuery);
            commandTextBuilder.Append(") VALUES ");
            int i = 0;
            foreach (IMUData msmrtcsensor in mymsm_RTCSensor)
            {
                msm_RTCSensor item = msmrtcsensor as msm_RTCSensor;
                // Overwrites the caller's item AltID with the current alternative.
                if (altId != -1)
                {
                    item.AltID = altId;
                }
                string suffix = i.ToString(CultureInfo.InvariantCulture);
                commandTextBuilder.Append("(@MUID" +suffix + ",@AltID" + suffix + ",1");
                IDbDataParameter param;
                param = command.CreateParameter();
                param.ParameterName = "@MUID"+ suffix;
                param.Value = item.MUID;
                command.Parameters.Add(param);
                param = command.CreateParameter();
                param.ParameterName = "@AltID" + suffix;
                param.Value = item.AltID;
                command.Parameters.Add(param);
                // From here the placeholders follow typeno through description in column order.
                // Text fields such as TSFileName and Description travel as parameter values, not
                // inside the SQL text.
                commandTextBuilder.Append(",@TypeNo" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@TypeNo" + suffix;
                param.Value = item.TypeNo;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@LocationNo" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@LocationNo" + suffix;
                param.Value = item.LocationNo;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@NodeLocationID" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@NodeLocationID" + suffix;
                param.Value = item.NodeLocationID;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@LinkLocationID" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@LinkLocationID" + suffix;
                param.Value = item.LinkLocationID;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@WeirLocationID" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@WeirLocationID" + suffix;
                param.Value = item.WeirLocationID;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@OrificeLocationID" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@OrificeLocationID" + suffix;
                param.Value = item.OrificeLocationID;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@ValveLocationID" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@ValveLocationID" + suffix;
                param.Value = item.ValveLocationID;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@PumpLocationID" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@PumpLocationID" + suffix;
                param.Value = item.PumpLocationID;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@ComponentID" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@ComponentID" + suffix;
                param.Value = item.ComponentID;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@RuleID" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@RuleID" + suffix;
                param.Value = item.RuleID;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@TSFileName" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@TSFileName" + suffix;
                param.Value = item.TSFileName;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@TSItemName" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@TSItemName" + suffix;
                param.Value = item.TSItemName;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@Chainage" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@Chainage" + suffix;
                param.Value = item.Chainage;
                command.Parameters.Add(param);
                commandTextBuilder.Append(",@Description" + suffix);
                param = command.CreateParameter();
                param.ParameterName = "@Description" + suffix;
                param.Value = item.Description;
                command.Parameters.Add(param);

                commandTextBuilder.Append("),");
                i++;
            }

            // Strips the last comma; the Any check ensures at least one row was appended.
            commandTextBuilder.Remove(commandTextBuilder.Length - 1, 1);
            command.CommandText = commandTextBuilder.ToString();
            command.ExecuteNonQuery();
            // Returns the executed command with all numbered parameters still attached.
            return command;
        }
        #endregion
        #endregion
        #endregion
    }
}
