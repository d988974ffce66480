using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.MURDTables;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Math.Expression;
using LANNOLOR.UndoRedoManager.Interface.DomainObjectModification;
using LANNOLOR.UndoRedoManager.Interface.DomainObjectModification.ItemTypes;
using LANNOLOR.UndoRedoManager.Interface.UndoCommands;
using LANNOLOR.UndoRedoManager.Undo;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Class BaseTable.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class BaseTable<T> : BaseMuTable where T : class, IMUData, new()
    {
        /// <summary>
        /// validates the whole table <para/>
        /// returns true if all rows validate successfully, false otherwise
        /// </summary>
        /// <param name="asyncValidation">if set to <c>true</c> [asynchronous validation].</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public override bool ValidatingWholeTable(bool asyncValidation = false)
        {
            // Interlocked.Increment will increment the variable by 1 atomically. 
            // Atomic operation: can no long be interrupted
            if (asyncValidation)
                Interlocked.Increment(ref _ayncValidationInProgress);
            // Cleared before the early return below, so a table that needs no validation reports
            // no stale messages from an earlier run.
            validationInfo.Clear();

            #region Validation

            // The counter was already incremented above, so every return from here on has to
            // decrement it again or the count of running validations never drops back to zero.
            if (!ValidationRequired())
            {
                if (asyncValidation)
                    Interlocked.Decrement(ref _ayncValidationInProgress);
                return true;
            }

            // One stopwatch times two phases: the row load, then after Restart the validation
            // loop. Each figure is logged only when a log service exists.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Get All Row Data
            IEnumerable<T> dataRows = _dataTables.DataSourceBase.GetAllRows<T>();
            // When LogService is null the stopwatch is never stopped, which does no harm because
            // Restart below resets it anyway.
            if (_dataTables.LogService != null)
            {
                sw.Stop();
                _dataTables.LogService.AddToView(string.Format("Time for loading all rows of {0}: {1}", _tableName, sw.ElapsedMilliseconds), TraceEventType.Verbose);
            }

            // Validate 
            sw.Restart();
            // BeforeWholeTableValidation runs before the first ValidateRow, and
            // AfterWholeTableValidation runs after the last, so the hooks can set up and finish
            // cross-row checks.
            BeforeWholeTableValidation();
            foreach (T dataRow in dataRows)
                ValidateRow(dataRow);
            if (_dataTables.LogService != null)
            {
                sw.Stop();
                // dataRows.Count() enumerates the sequence a second time. If GetAllRows returns a
                // deferred query, this repeats the load.
                _dataTables.LogService.AddToView(string.Format("Time for validating {0} rows: {1}", dataRows.Count(), sw.ElapsedMilliseconds), TraceEventType.Verbose);
            }

            // Receives the same enumerable that was validated, so a deferred sequence may be
            // enumerated a third time here.
            AfterWholeTableValidation(dataRows);

            // Tell the DataManager we are done validating
            if (asyncValidation)
                Interlocked.Decrement(ref _ayncValidationInProgress);

            #endregion Validation

            // The table counts as valid only when no row and no hook added an entry to
            // validationInfo.
            return validationInfo.Count == 0;
        }

        /// <summary>
        /// Get all rows that satisfy the where clause without unit conversion
        /// e.g. GetWhere("label='201 South'")
        /// </summary>
        /// <param name="whereContent">The where content.</param>
        /// <param name="attachUserDefinedFields">if set to <c>true</c> [attach user defined fields].</param>
        /// <param name="geometry">if set to <c>true</c> [geometry].</param>
        /// <returns><see cref="IEnumerable"/> of <see cref="IMUData"/>.</returns>
        public override IEnumerable<IMUData> GetWhereWithoutUnitConversion(string whereContent, bool attachUserDefinedFields = false, bool geometry = true)
        {
            // A null result means the query itself returned nothing usable. Geometry and custom
            // fields are then not attached.
            var whereResult = _dataTables.DataSourceBase.GetRowsWhere<T>(whereContent);
            if (whereResult == null)
                return null;
            if (geometry)
            {
                // Geometries are paired with rows by position, not by muid. This relies on
                // GetGeometriesWhere returning the same rows in the same order as GetRowsWhere for
                // the same where clause.
                if (this is IMUGeomTable)
                {
                    IEnumerable<byte[]> wkbs = _dataTables.DataSourceBase.GetGeometriesWhere(_tableName, whereContent);
                    var itrMURow = whereResult.GetEnumerator();
                    var itrWkb = wkbs.GetEnumerator();
                    // Pairing stops at the shorter sequence. If there are 5 rows but 4 geometries,
                    // the fifth row keeps whatever GeometryWKB it already had.
                    while (itrMURow.MoveNext() && itrWkb.MoveNext())
                        ((mu_GeomBase)(object)itrMURow.Current).GeometryWKB = itrWkb.Current;
                }
            }
            if (attachUserDefinedFields)
            {
                // Custom-field dictionaries are also matched to rows by position, so they must
                // come back in the same row order as GetRowsWhere.
                var outUDFsData = _dataTables.DataSourceBase.GetAllUserDefinedFieldsDataWhere(this, whereContent);
                // outUDFsData can be null due to no custom field created
                if (outUDFsData != null && outUDFsData.Count > 0)
                {
                    var itrMURow = whereResult.GetEnumerator();
                    var itrUDFs = outUDFsData.GetEnumerator();
                    while (itrMURow.MoveNext() && itrUDFs.MoveNext())
                        ((mu_Base)(object)itrMURow.Current).UserDefinedFieldsData = itrUDFs.Current;
                }
            }
            return whereResult;
        }

        /// <summary>
        /// Returns an IMUData of appropriate type from the current table.
        /// If the row is an IMUGeom then the geometry will also be read into IMUGeom
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="attachUserDefinedFields">if set to <c>true</c> [attach user defined fields].</param>
        /// <param name="unitConversion">if set to <c>true</c> [unit conversion].</param>
        /// <param name="altId">The alt id.</param>
        /// <returns><see cref="IMUData"/>.</returns>
        public override IMUData Get(string muid, bool attachUserDefinedFields = false, bool unitConversion = true, int altId = -1)
        {
            IMUData outMURow;
            // An altId of -1 means the default lookup with no alternative. Any other value
            // searches that alternative first.
            if (altId == -1)
                outMURow = (IMUData)_dataTables.DataSourceBase.Get<T>(muid);
            else
            {
                outMURow = (IMUData)_dataTables.DataSourceBase.Get<T>(muid, altId);
                if (outMURow == null) // if not found in the asked Alternative then find data in parent alternatives
                {
                    // The walk starts again from the requested alternative itself and then moves
                    // up through its parents until a row is found or the root's Parent is null.
                    // For example, asking alt 7 with parent chain 7→3→1 queries 7, then 7, 3 and
                    // 1.
                    IAlternative parentAlt = _dataTables.DataSourceBase.ScenarioManagerNotInterface.FindAlternative(altId);
                    while (outMURow == null && parentAlt != null)
                    {
                        outMURow = (IMUData)_dataTables.DataSourceBase.Get<T>(muid, parentAlt.AltID);
                        parentAlt = parentAlt.Parent;
                    }
                }
            }
            // A missing row returns null before any geometry, custom-field or unit work is done.
            if (outMURow == null)
                return null;

            if (this is IMUGeomTable)
            {
                // get the geometry if the row is IMUGeom and its geom is not empty
                if (altId == -1)
                {
                    // With no alternative, the geometry is read by muid alone. A null wkb leaves
                    // the row with no geometry.
                    byte[] wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
                    ((mu_GeomBase)(object)outMURow).GeometryWKB = wkb;
                }
                else
                {
                    // The geometry is looked up through the parent chain on its own, separately
                    // from the row lookup. So the row and its geometry may come from different
                    // alternatives in the chain.
                    byte[] wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid, altId);
                    if (wkb == null) // if not found in the asked Alternative then find data in parent alternatives
                    {
                        IAlternative parentAlt = _dataTables.DataSourceBase.ScenarioManagerNotInterface.FindAlternative(altId);
                        while (wkb == null && parentAlt != null)
                        {
                            wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid, parentAlt.AltID);
                            parentAlt = parentAlt.Parent;
                        }
                    }
                    ((mu_GeomBase)(object)outMURow).GeometryWKB = wkb;
                }
            }
            // set the user defined fields if required
            if (attachUserDefinedFields)
            {
                Dictionary<string, object> userData = _dataTables.DataSourceBase.GetAllUserDefinedFieldsData(this, muid);
                // An empty dictionary is treated the same as null, and the row's
                // UserDefinedFieldsData is left untouched.
                if (userData != null && userData.Count > 0)
                    ((mu_Base)(object)outMURow).UserDefinedFieldsData = userData;
            }
            // Conversion runs last, after geometry and custom fields are attached, so it acts on
            // the fully assembled row.
            if (unitConversion)
                ConvertToUserUnit(outMURow);
            return outMURow;
        }
    }
}
