/*
 * Groups scenario difference items and rows by an int key. Each collection also keeps a lookup by
 * table name, then MUID, so duplicate checks avoid scanning the list. The item collection files
 * every item under its table and MUID and searches that bucket by field name. The row collection
 * indexes one row per table and MUID, the first one added. Both lookups stay in step only while
 * entries go through the collections' own Add or AddRange.
 */
using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement
{
    internal class DifferenceItemsPerAltid : Dictionary<int, ScenarioDifferenceItemCollection>
    {
    }

    internal class DifferenceRowsPerAltid : Dictionary<int, ScenarioDifferenceRowCollection>
    {
    }

    /// <summary>
    /// Besides the list, every added item is indexed by TableName, then MUID. The index is not
    /// touched by inherited List members such as Remove, Insert or Clear, nor by Add called through
    /// a List&lt;ScenarioDifferenceItem&gt; reference.
    /// </summary>
    internal class ScenarioDifferenceItemCollection : List<ScenarioDifferenceItem>
    {
        private Dictionary<string, Dictionary<string, List<ScenarioDifferenceItem>>> _items = new Dictionary<string, Dictionary<string, List<ScenarioDifferenceItem>>>();

        /// <summary>
        /// Duplicates are not rejected: an item with an existing table, MUID and field is appended
        /// to both the bucket and the list. A null TableName or MUID makes the dictionary calls
        /// throw.
        /// </summary>
        public new void Add(ScenarioDifferenceItem item)
        {
            Dictionary<string, List<ScenarioDifferenceItem>> tableDifferences;
            _items.TryGetValue(item.TableName, out tableDifferences);
            if (tableDifferences == null)
            {
                var tableDic = new Dictionary<string, List<ScenarioDifferenceItem>> { { item.MUID, new List<ScenarioDifferenceItem> { item } } };
                _items.Add(item.TableName, tableDic);
            }
            else if (!tableDifferences.ContainsKey(item.MUID))
            {
                tableDifferences.Add(item.MUID, new List<ScenarioDifferenceItem> {item});
            }
            else
            {
                tableDifferences[item.MUID].Add(item);
            }


            base.Add(item);
        }

        /// <summary>
        /// Checks if exactly the same difference is already in the list.
        /// </summary>
        internal ScenarioDifferenceItem ItemAlreadyIncluded(ScenarioDifferenceItem newItem)
        {
            Dictionary<string, List<ScenarioDifferenceItem>> tableDifferences;
            _items.TryGetValue(newItem.TableName, out tableDifferences);
            if (tableDifferences != null)
            {
                List<ScenarioDifferenceItem> diffs;
                tableDifferences.TryGetValue(newItem.MUID, out diffs);
                // Returns the first item in the table/MUID bucket with an equal FieldName, or null
                // when the table, MUID or field is absent.
                return diffs?.Find(i => i.FieldName == newItem.FieldName);
            }
            return null;
        }

        /// <summary>
        /// Checks if a similar difference in the given MUID is already in the list.
        /// </summary>
        internal bool MuidAlreadyIncluded(ScenarioDifferenceItem newItem)
        {
            Dictionary<string, List<ScenarioDifferenceItem>> tableDifferences;
            _items.TryGetValue(newItem.TableName, out tableDifferences);

            // True once any item, whatever its field, has been added for that table and MUID.
            return tableDifferences != null && tableDifferences.ContainsKey(newItem.MUID);
        }

        /// <summary>
        /// Routes each item through Add so the index stays in step; it hides List.AddRange only
        /// when called on this type.
        /// </summary>
        public void AddRange(IEnumerable<ScenarioDifferenceItem> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>
    /// Indexes rows like the item collection, but holds a single row per table and MUID.
    /// </summary>
    internal class ScenarioDifferenceRowCollection : List<ScenarioDifferenceRow>
    {
        private Dictionary<string, Dictionary<string, ScenarioDifferenceRow>> _rows = new Dictionary<string, Dictionary<string, ScenarioDifferenceRow>>();

        public new void Add(ScenarioDifferenceRow row)
        {
            Dictionary<string, ScenarioDifferenceRow> tableDifferences;
            _rows.TryGetValue(row.TableName, out tableDifferences);
            if (tableDifferences == null)
            {
                var tableDic = new Dictionary<string, ScenarioDifferenceRow> { { row.MUID, row } };
                _rows.Add(row.TableName, tableDic);
            }
            else if (!tableDifferences.ContainsKey(row.MUID))
            {
                tableDifferences.Add(row.MUID, row);
            }

            // A row whose table and MUID are already known is still appended to the list, while
            // the index keeps the first one.
            base.Add(row);
        }

        /// <summary>
        /// Checks if exactly the same difference is already in the list.
        /// </summary>
        internal ScenarioDifferenceRow RowAlreadyIncluded(ScenarioDifferenceRow newRow)
        {
            Dictionary<string, ScenarioDifferenceRow> tableDifferences;
            _rows.TryGetValue(newRow.TableName, out tableDifferences);
            if (tableDifferences != null)
            {
                ScenarioDifferenceRow diff;
                tableDifferences.TryGetValue(newRow.MUID, out diff);
                // Returns the first row added for that table and MUID, or null if none was.
                return diff;
            }
            return null;
        }

        public void AddRange(IEnumerable<ScenarioDifferenceRow> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }
}
