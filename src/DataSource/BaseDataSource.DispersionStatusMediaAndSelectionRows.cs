/*
 * Writes rows into six tables: msm_ADDispersion, msm_ADDispersionLocal, m_Status, m_Media,
 * m_Selection and m_ScenarioManagementAlternative. Each table has a MultiInsert that builds and
 * runs one multi-row INSERT with numbered parameters. Each table also has an Insert that writes
 * one row through a reusable command created by CreateCommand and kept by the caller through a ref
 * argument. Every path except m_ScenarioManagementAlternative reads the current alternative from
 * _scenarioManager for that table. MultiInsert stamps that AltID onto the items. Insert uses it to
 * choose between a real insert and marking an existing row active in the item's alternative. Rows
 * written by either path get the literal active value 1.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services.Data;
using LANNOLOR.Amelia.DataModule.Interface.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    ///     The base Data source class is base class for all sources!
    /// </summary>
    public abstract partial class BaseDataSource : IDataSource
    {
        /// <summary>
        /// Inserts all given items into msm_ADDispersion with one statement and returns the command
        /// after it has already run. The type of the second argument picks this overload among the
        /// MultiInsert methods. Every element must be an msm_ADDispersion, because each element is
        /// cast to that type before its fields are read.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_ADDispersion, msm_ADDispersion first)
        {
            // An empty sequence returns null and touches the database not at all. Because of this
            // early return, the row loop below runs at least once, so the trailing comma removed
            // after it always exists.
            if (!mymsm_ADDispersion.Any())
            {
                return null;
            }
            
            var command = DbConnection.CreateCommand();

            var sb = new StringBuilder();
            var altID = -1;
            // The whole batch goes into the table's current alternative. The -1 initializer is
            // replaced right away, so the check in the loop only skips the stamp when the scenario
            // manager itself reports -1.
            altID = _scenarioManager.GetCurrentAlternative("msm_ADDispersion").AltID;
            var sqlString =
                "INSERT INTO msm_ADDispersion (muid,altid,active,dispfactor,exponent,mindispcoef,maxdispcoef";
            sb.Append(sqlString);

            sb.Append(") VALUES ");
            var i = 0;
            foreach (var md in mymsm_ADDispersion)
            {
                // An element of another type yields null here, and the field reads that follow
                // throw before anything is executed.
                var item = md as msm_ADDispersion;
                if (altID != -1)
                {
                    // Writes the alternative back onto the caller's object, so after the call the
                    // items report the AltID they were stored under.
                    item.AltID = altID;
                }

                // The row index is formatted with the invariant culture so the parameter suffix is
                // plain digits. Row 0 uses @MUID0, @AltID0 and so on, and row 1 uses @MUID1, which
                // keeps the names unique across the single statement.
                var pIndex = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Each row tuple opens with its MUID and AltID parameters and a literal 1 for the
                // active column. The remaining values must be appended in the same order as the
                // column list above.
                sb.Append("(@MUID" + pIndex + ",@AltID" + pIndex + ",1");
                var para = command.CreateParameter();
                para.ParameterName = "@MUID" + pIndex;
                para.Value         = item.MUID;
                command.Parameters.Add(para);
                para               = command.CreateParameter();
                para.ParameterName = "@AltID" + pIndex;
                para.Value         = item.AltID;
                command.Parameters.Add(para);

                sb.Append(",@DispFactor" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@DispFactor" + pIndex;
                para.Value         = item.DispFactor;
                command.Parameters.Add(para);

                sb.Append(",@Exponent" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@Exponent" + pIndex;
                para.Value         = item.Exponent;
                command.Parameters.Add(para);

                sb.Append(",@MinDispCoef" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@MinDispCoef" + pIndex;
                para.Value         = item.MinDispCoef;
                command.Parameters.Add(para);

                sb.Append(",@MaxDispCoef" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@MaxDispCoef" + pIndex;
                para.Value         = item.MaxDispCoef;
                command.Parameters.Add(para);

                // Every row ends with "),". For two items with current AltID 3, the text becomes
                // "... VALUES
                // (@MUID0,@AltID0,1,@DispFactor0,@Exponent0,@MinDispCoef0,@MaxDispCoef0),(@MUID1,...,@MaxDispCoef1),"
                // and both items carry AltID 3. The command then holds 12 parameters, six per row.
                sb.Append("),");
                i++;
            }

            // Drops the final comma left by the last row so the VALUES list is valid SQL.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // Runs the statement immediately. The returned command has already been executed, so
            // executing it again would insert the same rows a second time.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Stores one msm_ADDispersion row and always returns true. The caller passes the same
        /// command variable on each call so that the parameterized command is built once and then
        /// only has its values swapped. That command must come from this table's CreateCommand,
        /// because the parameters are looked up by names that differ between tables.
        /// </summary>
        public bool Insert(msm_ADDispersion mymsm_ADDispersion, ref IDbCommand command)
        {
            var altid = _scenarioManager.GetCurrentAlternative("msm_ADDispersion").AltID;
            // A full insert happens in copy mode, or when the item already belongs to the current
            // alternative. For example, with current AltID 5, an item with AltID 5 is inserted. An
            // item with AltID 2 instead goes to the else branch.
            if (_dbCopyMode || altid == mymsm_ADDispersion.AltID)
            {
                // Lazily builds the command on the first call and hands it back through the ref
                // argument, so later calls reuse it.
                if (command == null)
                {
                    command = CreateCommand(mymsm_ADDispersion);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value         = mymsm_ADDispersion.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value        = mymsm_ADDispersion.AltID;
                ((IDataParameter) command.Parameters["@DispFactor"]).Value   = mymsm_ADDispersion.DispFactor;
                ((IDataParameter) command.Parameters["@Exponent"]).Value     = mymsm_ADDispersion.Exponent;
                ((IDataParameter) command.Parameters["@MinDispCoef"]).Value  = mymsm_ADDispersion.MinDispCoef;
                ((IDataParameter) command.Parameters["@MaxDispCoef"]).Value  = mymsm_ADDispersion.MaxDispCoef;
                // Every parameter value is overwritten before each execution, so no value from a
                // previous item carries over into this row.
                command.ExecuteNonQuery();
            }
            else
            {
                // For an item outside the current alternative, no row is inserted. Instead, the
                // Active field of the row with this MUID is set to 1 in the item's own
                // alternative.
                SetValueOfAlternative("msm_ADDispersion", mymsm_ADDispersion.MUID, "Active", 1, mymsm_ADDispersion.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Builds, without executing it, the single-row INSERT for msm_ADDispersionLocal used by
        /// the matching Insert. Its parameters start without values.
        /// </summary>
        public IDbCommand CreateCommand(msm_ADDispersionLocal mymsm_ADDispersionLocal)
        {
            var command = DbConnection.CreateCommand();
            // The SQL goes through string.Format, so any literal brace added to it must be
            // doubled. The text contains no placeholders, so the three format arguments do not
            // change it.
            command.CommandText = string.Format(
                "INSERT INTO msm_ADDispersionLocal (muid,altid,active,connectiontypeno,linkid,linklistfile,dispfactor,exponent,mindispcoef,maxdispcoef) VALUES (@MUID,@AltID,1,@ConnectionTypeNo,@LinkID,@LinkListFile,@DispFactor,@Exponent,@MinDispCoef,@MaxDispCoef);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            // Each parameter is created empty and added under the exact name that Insert later
            // uses to look it up. Renaming one here without changing it there breaks the lookup.
            var para = command.CreateParameter();
            para.ParameterName = "@MUID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@AltID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@ConnectionTypeNo";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@LinkID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@LinkListFile";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@DispFactor";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@Exponent";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@MinDispCoef";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@MaxDispCoef";
            command.Parameters.Add(para);

            return command;
        }

        /// <summary>
        /// Same batching scheme as the msm_ADDispersion overload, but each row carries nine
        /// parameters: MUID, AltID, ConnectionTypeNo, LinkID, LinkListFile, DispFactor, Exponent,
        /// MinDispCoef and MaxDispCoef. Two items therefore produce 18 parameters in one statement.
        /// Every element must be an msm_ADDispersionLocal.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_ADDispersionLocal, msm_ADDispersionLocal first)
        {
            if (!mymsm_ADDispersionLocal.Any())
            {
                return null;
            }
            
            var command = DbConnection.CreateCommand();

            var sb = new StringBuilder();
            var altID = -1;
            // All items are stamped with the current alternative of msm_ADDispersionLocal, which
            // is looked up separately from the other tables' alternatives.
            altID = _scenarioManager.GetCurrentAlternative("msm_ADDispersionLocal").AltID;
            var sqlString =
                "INSERT INTO msm_ADDispersionLocal (muid,altid,active,connectiontypeno,linkid,linklistfile,dispfactor,exponent,mindispcoef,maxdispcoef";
            sb.Append(sqlString);

            sb.Append(") VALUES ");
            var i = 0;
            foreach (var md in mymsm_ADDispersionLocal)
            {
                // An element of another type yields null here, and the MUID read below then
                // throws.
                var item = md as msm_ADDispersionLocal;
                if (altID != -1)
                {
                    item.AltID = altID;
                }

                var pIndex = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The literal 1 fills the active column, and the parameters that follow must keep
                // the column order of the INSERT header.
                sb.Append("(@MUID" + pIndex + ",@AltID" + pIndex + ",1");
                var para = command.CreateParameter();
                para.ParameterName = "@MUID" + pIndex;
                para.Value         = item.MUID;
                command.Parameters.Add(para);
                para               = command.CreateParameter();
                para.ParameterName = "@AltID" + pIndex;
                para.Value         = item.AltID;
                command.Parameters.Add(para);

                sb.Append(",@ConnectionTypeNo" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@ConnectionTypeNo" + pIndex;
                para.Value         = item.ConnectionTypeNo;
                command.Parameters.Add(para);

                sb.Append(",@LinkID" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@LinkID" + pIndex;
                para.Value         = item.LinkID;
                command.Parameters.Add(para);

                sb.Append(",@LinkListFile" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@LinkListFile" + pIndex;
                para.Value         = item.LinkListFile;
                command.Parameters.Add(para);

                sb.Append(",@DispFactor" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@DispFactor" + pIndex;
                para.Value         = item.DispFactor;
                command.Parameters.Add(para);

                sb.Append(",@Exponent" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@Exponent" + pIndex;
                para.Value         = item.Exponent;
                command.Parameters.Add(para);

                sb.Append(",@MinDispCoef" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@MinDispCoef" + pIndex;
                para.Value         = item.MinDispCoef;
                command.Parameters.Add(para);

                sb.Append(",@MaxDispCoef" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@MaxDispCoef" + pIndex;
                para.Value         = item.MaxDispCoef;
                command.Parameters.Add(para);

                // Each row is closed with a comma, and the last one is stripped after the loop.
                sb.Append("),");
                i++;
            }

            // Safe to strip one character because the early empty check guarantees at least one
            // "),".
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // The statement runs here, and the caller receives an already executed command.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Single-row counterpart for msm_ADDispersionLocal with the same rules as the
        /// msm_ADDispersion Insert: copy mode or a matching alternative inserts, otherwise the
        /// existing row is reactivated, and the result is always true.
        /// </summary>
        public bool Insert(msm_ADDispersionLocal mymsm_ADDispersionLocal, ref IDbCommand command)
        {
            var altid = _scenarioManager.GetCurrentAlternative("msm_ADDispersionLocal").AltID;
            // The item's AltID is compared with the current alternative for msm_ADDispersionLocal,
            // not with that of any other table.
            if (_dbCopyMode || altid == mymsm_ADDispersionLocal.AltID)
            {
                if (command == null)
                {
                    // Built once, and the ref argument hands the command back for reuse on the
                    // next item.
                    command = CreateCommand(mymsm_ADDispersionLocal);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value             = mymsm_ADDispersionLocal.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value            = mymsm_ADDispersionLocal.AltID;
                ((IDataParameter) command.Parameters["@ConnectionTypeNo"]).Value = mymsm_ADDispersionLocal.ConnectionTypeNo;
                ((IDataParameter) command.Parameters["@LinkID"]).Value           = mymsm_ADDispersionLocal.LinkID;
                ((IDataParameter) command.Parameters["@LinkListFile"]).Value     = mymsm_ADDispersionLocal.LinkListFile;
                ((IDataParameter) command.Parameters["@DispFactor"]).Value       = mymsm_ADDispersionLocal.DispFactor;
                ((IDataParameter) command.Parameters["@Exponent"]).Value         = mymsm_ADDispersionLocal.Exponent;
                ((IDataParameter) command.Parameters["@MinDispCoef"]).Value      = mymsm_ADDispersionLocal.MinDispCoef;
                ((IDataParameter) command.Parameters["@MaxDispCoef"]).Value      = mymsm_ADDispersionLocal.MaxDispCoef;
                // All nine parameters have been refreshed from this item before execution.
                command.ExecuteNonQuery();
            }
            else
            {
                // Sets Active to 1 for this MUID in the item's alternative instead of inserting a
                // new row.
                SetValueOfAlternative("msm_ADDispersionLocal", mymsm_ADDispersionLocal.MUID, "Active", 1, mymsm_ADDispersionLocal.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Prepares the reusable INSERT for m_Status with empty parameters for MUID, AltID,
        /// TableName, FieldName, ItemMUID and StatusText. The literal 1 fills the active column.
        /// </summary>
        public IDbCommand CreateCommand(m_Status mym_Status)
        {
            var command = DbConnection.CreateCommand();
            // Passes through string.Format, so literal braces in this SQL would need doubling.
            command.CommandText = string.Format(
                "INSERT INTO m_Status (muid,altid,active,tablename,fieldname,itemmuid,statustext) VALUES (@MUID,@AltID,1,@TableName,@FieldName,@ItemMUID,@StatusText);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            // The parameter names added here are the keys Insert uses, so both lists must stay in
            // step.
            var para = command.CreateParameter();
            para.ParameterName = "@MUID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@AltID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@TableName";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@FieldName";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@ItemMUID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@StatusText";
            command.Parameters.Add(para);

            return command;
        }

        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_Status, m_Status first)
        {
            if (!mym_Status.Any())
            {
                return null;
            }
            
            var command = DbConnection.CreateCommand();

            var sb = new StringBuilder();
            var altID = -1;
            // Replaces the -1 initializer with the current alternative's AltID for m_Status.
            altID = _scenarioManager.GetCurrentAlternative("m_Status").AltID;
            var sqlString =
                "INSERT INTO m_Status (muid,altid,active,tablename,fieldname,itemmuid,statustext";
            sb.Append(sqlString);

            sb.Append(") VALUES ");
            var i = 0;
            foreach (var md in mym_Status)
            {
                // Every element must be an m_Status, or this cast yields null.
                var item = md as m_Status;
                if (altID != -1)
                {
                    item.AltID = altID;
                }

                var pIndex = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + pIndex + ",@AltID" + pIndex + ",1");
                var para = command.CreateParameter();
                para.ParameterName = "@MUID" + pIndex;
                para.Value         = item.MUID;
                command.Parameters.Add(para);
                para               = command.CreateParameter();
                para.ParameterName = "@AltID" + pIndex;
                para.Value         = item.AltID;
                command.Parameters.Add(para);

                sb.Append(",@TableName" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@TableName" + pIndex;
                para.Value         = item.TableName;
                command.Parameters.Add(para);

                sb.Append(",@FieldName" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@FieldName" + pIndex;
                para.Value         = item.FieldName;
                command.Parameters.Add(para);

                sb.Append(",@ItemMUID" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@ItemMUID" + pIndex;
                para.Value         = item.ItemMUID;
                command.Parameters.Add(para);

                sb.Append(",@StatusText" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@StatusText" + pIndex;
                para.Value         = item.StatusText;
                command.Parameters.Add(para);

                // The trailing comma after the last row is removed once the loop ends.
                sb.Append("),");
                i++;
            }

            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // Executed immediately, so the returned command is already spent for these rows.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Writes one m_Status row through the reusable command, or reactivates the existing row
        /// when the item lies outside the current alternative and copy mode is off. Returns true in
        /// both cases.
        /// </summary>
        public bool Insert(m_Status mym_Status, ref IDbCommand command)
        {
            var altid = _scenarioManager.GetCurrentAlternative("m_Status").AltID;
            if (_dbCopyMode || altid == mym_Status.AltID)
            {
                if (command == null)
                {
                    // Created on first use only. Passing in a command built for a different table
                    // would fail at the name lookups below.
                    command = CreateCommand(mym_Status);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value       = mym_Status.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value      = mym_Status.AltID;
                ((IDataParameter) command.Parameters["@TableName"]).Value  = mym_Status.TableName;
                ((IDataParameter) command.Parameters["@FieldName"]).Value  = mym_Status.FieldName;
                ((IDataParameter) command.Parameters["@ItemMUID"]).Value   = mym_Status.ItemMUID;
                ((IDataParameter) command.Parameters["@StatusText"]).Value = mym_Status.StatusText;
                // Runs with the values just copied from this item.
                command.ExecuteNonQuery();
            }
            else
            {
                // The item's own AltID, not the current one, selects which alternative's row gets
                // Active set to 1.
                SetValueOfAlternative("m_Status", mym_Status.MUID, "Active", 1, mym_Status.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Prepares the reusable INSERT for m_Media, whose values come from TableName, ItemMUID,
        /// FilePath and Format after MUID and AltID. The active column is fixed to 1.
        /// </summary>
        public IDbCommand CreateCommand(m_Media mym_Media)
        {
            var command = DbConnection.CreateCommand();
            // Goes through string.Format, so literal braces in this SQL would need doubling.
            command.CommandText = string.Format(
                "INSERT INTO m_Media (muid,altid,active,tablename,itemmuid,filepath,format) VALUES (@MUID,@AltID,1,@TableName,@ItemMUID,@FilePath,@Format);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            // These parameter names must match the keys that Insert assigns by name.
            var para = command.CreateParameter();
            para.ParameterName = "@MUID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@AltID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@TableName";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@ItemMUID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@FilePath";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@Format";
            command.Parameters.Add(para);

            return command;
        }

        /// <summary>
        /// Batch insert for m_Media with six parameters per row, all items stamped with the current
        /// alternative of m_Media. Every element must be an m_Media.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_Media, m_Media first)
        {
            if (!mym_Media.Any())
            {
                return null;
            }
            
            var command = DbConnection.CreateCommand();

            var sb = new StringBuilder();
            var altID = -1;
            // Current alternative for m_Media. Unless it is -1, it overrides whatever AltID the
            // items carried.
            altID = _scenarioManager.GetCurrentAlternative("m_Media").AltID;
            var sqlString =
                "INSERT INTO m_Media (muid,altid,active,tablename,itemmuid,filepath,format";
            sb.Append(sqlString);

            sb.Append(") VALUES ");
            var i = 0;
            foreach (var md in mym_Media)
            {
                // An element of another type becomes null here, and the next field read throws.
                var item = md as m_Media;
                if (altID != -1)
                {
                    item.AltID = altID;
                }

                var pIndex = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + pIndex + ",@AltID" + pIndex + ",1");
                var para = command.CreateParameter();
                para.ParameterName = "@MUID" + pIndex;
                para.Value         = item.MUID;
                command.Parameters.Add(para);
                para               = command.CreateParameter();
                para.ParameterName = "@AltID" + pIndex;
                para.Value         = item.AltID;
                command.Parameters.Add(para);

                sb.Append(",@TableName" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@TableName" + pIndex;
                para.Value         = item.TableName;
                command.Parameters.Add(para);

                sb.Append(",@ItemMUID" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@ItemMUID" + pIndex;
                para.Value         = item.ItemMUID;
                command.Parameters.Add(para);

                sb.Append(",@FilePath" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@FilePath" + pIndex;
                para.Value         = item.FilePath;
                command.Parameters.Add(para);

                sb.Append(",@Format" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@Format" + pIndex;
                para.Value         = item.Format;
                command.Parameters.Add(para);

                // Rows are comma separated, and the surplus comma after the final row is removed
                // below.
                sb.Append("),");
                i++;
            }

            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // The insert runs before the command is returned to the caller.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Single-row insert or reactivation for m_Media, decided by copy mode and whether the
        /// item's AltID equals the current one. The result is always true.
        /// </summary>
        public bool Insert(m_Media mym_Media, ref IDbCommand command)
        {
            var altid = _scenarioManager.GetCurrentAlternative("m_Media").AltID;
            if (_dbCopyMode || altid == mym_Media.AltID)
            {
                if (command == null)
                {
                    // Built on the first call and handed back through the ref argument for the
                    // next call.
                    command = CreateCommand(mym_Media);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value      = mym_Media.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value     = mym_Media.AltID;
                ((IDataParameter) command.Parameters["@TableName"]).Value = mym_Media.TableName;
                ((IDataParameter) command.Parameters["@ItemMUID"]).Value  = mym_Media.ItemMUID;
                ((IDataParameter) command.Parameters["@FilePath"]).Value  = mym_Media.FilePath;
                ((IDataParameter) command.Parameters["@Format"]).Value    = mym_Media.Format;
                // All six parameters have been refreshed from this item before execution.
                command.ExecuteNonQuery();
            }
            else
            {
                // Marks the existing MUID active in the item's alternative instead of inserting a
                // new row.
                SetValueOfAlternative("m_Media", mym_Media.MUID, "Active", 1, mym_Media.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Prepares the reusable INSERT for m_Selection with empty parameters for MUID, AltID,
        /// SelectionID, TableName and ItemMUID, and a literal 1 for active.
        /// </summary>
        public IDbCommand CreateCommand(m_Selection mym_Selection)
        {
            var command = DbConnection.CreateCommand();
            // Passes through string.Format, so literal braces added to this SQL must be doubled.
            command.CommandText = string.Format(
                "INSERT INTO m_Selection (muid,altid,active,selectionid,tablename,itemmuid) VALUES (@MUID,@AltID,1,@SelectionID,@TableName,@ItemMUID);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            // Names added here are looked up verbatim by the m_Selection Insert.
            var para = command.CreateParameter();
            para.ParameterName = "@MUID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@AltID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@SelectionID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@TableName";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@ItemMUID";
            command.Parameters.Add(para);

            return command;
        }

        /// <summary>
        /// Batch insert for m_Selection with five parameters per row, so two items give ten
        /// parameters. Each item's AltID is replaced by the current alternative of m_Selection
        /// unless that is -1.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_Selection, m_Selection first)
        {
            if (!mym_Selection.Any())
            {
                return null;
            }
            
            var command = DbConnection.CreateCommand();

            var sb = new StringBuilder();
            var altID = -1;
            // Looked up once per batch, so every row of this statement shares one AltID.
            altID = _scenarioManager.GetCurrentAlternative("m_Selection").AltID;
            var sqlString =
                "INSERT INTO m_Selection (muid,altid,active,selectionid,tablename,itemmuid";
            sb.Append(sqlString);

            sb.Append(") VALUES ");
            var i = 0;
            foreach (var md in mym_Selection)
            {
                // Every element must be an m_Selection, or the cast yields null.
                var item = md as m_Selection;
                if (altID != -1)
                {
                    item.AltID = altID;
                }

                var pIndex = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + pIndex + ",@AltID" + pIndex + ",1");
                var para = command.CreateParameter();
                para.ParameterName = "@MUID" + pIndex;
                para.Value         = item.MUID;
                command.Parameters.Add(para);
                para               = command.CreateParameter();
                para.ParameterName = "@AltID" + pIndex;
                para.Value         = item.AltID;
                command.Parameters.Add(para);

                sb.Append(",@SelectionID" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@SelectionID" + pIndex;
                para.Value         = item.SelectionID;
                command.Parameters.Add(para);

                sb.Append(",@TableName" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@TableName" + pIndex;
                para.Value         = item.TableName;
                command.Parameters.Add(para);

                sb.Append(",@ItemMUID" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@ItemMUID" + pIndex;
                para.Value         = item.ItemMUID;
                command.Parameters.Add(para);

                // Each row ends with a comma, and the last one is trimmed after the loop.
                sb.Append("),");
                i++;
            }

            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // The statement runs here, and the returned command has already been executed.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Writes one m_Selection row through the reused command, or reactivates it in the item's
        /// alternative. Always returns true.
        /// </summary>
        public bool Insert(m_Selection mym_Selection, ref IDbCommand command)
        {
            var altid = _scenarioManager.GetCurrentAlternative("m_Selection").AltID;
            if (_dbCopyMode || altid == mym_Selection.AltID)
            {
                if (command == null)
                {
                    // Created lazily and returned to the caller through the ref argument.
                    command = CreateCommand(mym_Selection);
                }

                ((IDataParameter) command.Parameters["@MUID"]).Value        = mym_Selection.MUID;
                ((IDataParameter) command.Parameters["@AltID"]).Value       = mym_Selection.AltID;
                ((IDataParameter) command.Parameters["@SelectionID"]).Value = mym_Selection.SelectionID;
                ((IDataParameter) command.Parameters["@TableName"]).Value   = mym_Selection.TableName;
                ((IDataParameter) command.Parameters["@ItemMUID"]).Value    = mym_Selection.ItemMUID;
                // Executes with the values just assigned from this item.
                command.ExecuteNonQuery();
            }
            else
            {
                // Sets Active to 1 for this MUID in the item's alternative instead of inserting a
                // new row.
                SetValueOfAlternative("m_Selection", mym_Selection.MUID, "Active", 1, mym_Selection.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Prepares the reusable INSERT for m_ScenarioManagementAlternative with parameters for
        /// MUID, AltID, GroupName, Parent and Comment, and a literal 1 for active.
        /// </summary>
        public IDbCommand CreateCommand(m_ScenarioManagementAlternative mym_ScenarioManagementAlternative)
        {
            var command = DbConnection.CreateCommand();
            // Passes through string.Format, so any literal brace in the SQL would need doubling.
            command.CommandText = string.Format(
                "INSERT INTO m_ScenarioManagementAlternative (muid,altid,active,groupname,parent,comment) VALUES (@MUID,@AltID,1,@GroupName,@Parent,@Comment);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            // Parameter names here must match the keys assigned in the
            // m_ScenarioManagementAlternative Insert.
            var para = command.CreateParameter();
            para.ParameterName = "@MUID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@AltID";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@GroupName";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@Parent";
            command.Parameters.Add(para);

            para               = command.CreateParameter();
            para.ParameterName = "@Comment";
            command.Parameters.Add(para);

            return command;
        }

        /// <summary>
        /// Batch insert for m_ScenarioManagementAlternative with five parameters per row. Unlike
        /// the other tables, it does not consult the scenario manager, so each row is stored under
        /// the AltID its item already carries.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_ScenarioManagementAlternative, m_ScenarioManagementAlternative first)
        {
            if (!mym_ScenarioManagementAlternative.Any())
            {
                return null;
            }
            
            var command = DbConnection.CreateCommand();

            var sb = new StringBuilder();
            // altID stays -1 in this method because no current alternative is read. The stamping
            // branch in the loop therefore never runs, and item AltIDs are left untouched.
            var altID = -1;
            var sqlString =
                "INSERT INTO m_ScenarioManagementAlternative (muid,altid,active,groupname,parent,comment";
            sb.Append(sqlString);

            sb.Append(") VALUES ");
            var i = 0;
            foreach (var md in mym_ScenarioManagementAlternative)
            {
                // Every element must be an m_ScenarioManagementAlternative, or the cast yields
                // null.
                var item = md as m_ScenarioManagementAlternative;
                if (altID != -1)
                {
                    item.AltID = altID;
                }

                var pIndex = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + pIndex + ",@AltID" + pIndex + ",1");
                var para = command.CreateParameter();
                para.ParameterName = "@MUID" + pIndex;
                para.Value         = item.MUID;
                command.Parameters.Add(para);
                para               = command.CreateParameter();
                para.ParameterName = "@AltID" + pIndex;
                // The item's own AltID is bound directly, for example an item with AltID 4 is
                // inserted with altid 4.
                para.Value         = item.AltID;
                command.Parameters.Add(para);

                sb.Append(",@GroupName" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@GroupName" + pIndex;
                para.Value         = item.GroupName;
                command.Parameters.Add(para);

                sb.Append(",@Parent" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@Parent" + pIndex;
                para.Value         = item.Parent;
                command.Parameters.Add(para);

                sb.Append(",@Comment" + pIndex);
                para               = command.CreateParameter();
                para.ParameterName = "@Comment" + pIndex;
                para.Value         = item.Comment;
                command.Parameters.Add(para);

                // The comma after the final row is removed once the loop finishes.
                sb.Append("),");
                i++;
            }

            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // Executed immediately, so the command returned is already spent.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Unlike the other Insert methods, this one has no alternative check and no copy-mode
        /// branch. Every call inserts a row with the item's own AltID, and the result is always
        /// true.
        /// </summary>
        public bool Insert(m_ScenarioManagementAlternative mym_ScenarioManagementAlternative, ref IDbCommand command)
        {
            if (command == null)
            {
                // Built on the first call and handed back through the ref argument, so later calls
                // only refresh parameter values.
                command = CreateCommand(mym_ScenarioManagementAlternative);
            }

            ((IDataParameter) command.Parameters["@MUID"]).Value      = mym_ScenarioManagementAlternative.MUID;
            ((IDataParameter) command.Parameters["@AltID"]).Value     = mym_ScenarioManagementAlternative.AltID;
            ((IDataParameter) command.Parameters["@GroupName"]).Value = mym_ScenarioManagementAlternative.GroupName;
            ((IDataParameter) command.Parameters["@Parent"]).Value    = mym_ScenarioManagementAlternative.Parent;
            ((IDataParameter) command.Parameters["@Comment"]).Value   = mym_ScenarioManagementAlternative.Comment;
            // Runs with the five values just copied from this item.
            command.ExecuteNonQuery();

            return true;
        }
    }
}
