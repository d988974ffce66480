using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// class ColumnDefinitions
    /// </summary>
    public class ColumnDefinitions : List<ColumnDefinition>, IColumnDefinitions
    {
	    /// <summary>
	    /// Maps each column field name to its position in the list; field names must be unique,
	    /// since Add throws on a duplicate key.
	    /// </summary>
	    private readonly Dictionary<string, int> _columnToIndexDictionary = new Dictionary<string, int>();
        private readonly List<string> _columnCategories = new List<string>();


		/// <summary>
        /// Gets the index.
        /// </summary>
        /// <param name="columnFieldName">Name of the column field.</param>
        /// <returns>fetch index</returns>
        public int GetIndex(string columnFieldName)
        {
            int index;
            // Returns -1 for an unknown field name rather than throwing.
            return _columnToIndexDictionary.TryGetValue(columnFieldName, out index) ? index : -1;
        }

        #region Implementation of IColumnDefinitions

        /// <summary>
        /// Default column count to display
        /// </summary>
        public int DefaultColumnCount { get; set; }
        
        /// <summary>
        /// GsMuTable of the ColumnDefinitions
        /// </summary>
        public IMUTable MuTable { get; set; }

        /// <summary>
        /// Returns or sets a single <see cref="T:LANNOLOR.Amelia.DataModule.Interface.Services.IColumnDefinition" /> at the specified index.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// The element at the specified index.
        /// </returns>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        public new IColumnDefinition this[int index]
        {
            get { return base[index]; }
            // The cast throws InvalidCastException if the value is some other IColumnDefinition
            // implementation.
            set { base[index] = (ColumnDefinition)value; }
        }

        /// <summary>
        /// Gets or sets the column with the given field name in the collection.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public IColumnDefinition this[string columnFieldName]
        {
            get
            {
                int index;
                // Returns null for an unknown field name; the setter below throws instead.
                return _columnToIndexDictionary.TryGetValue(columnFieldName, out index) ? base[index] : null;
            }
            set
            {
                int index;
                if (!_columnToIndexDictionary.TryGetValue(columnFieldName, out index)) throw new ArgumentException("The DB table column to set is invalid.");
                base[index] = (ColumnDefinition)value;
            }
        }
        
        /// <summary>
        /// Gets the column categories.
        /// </summary>
        /// <value>
        /// The column categories.
        /// </value>
        public List<string> ColumnCategories
        {
            get { return _columnCategories; }
        }

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </summary>
        /// <param name="columnDefinition">The column definition.</param>
        public void Add(ColumnDefinition columnDefinition)
        {
            // Appends at the current end, so the index map entry equals the new list position.
            Add(Count, columnDefinition);
        }

        /// <summary>
        /// Inserts it into collection.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <param name="columnDefinition">The column definition.</param>
        public void Add(int i, ColumnDefinition columnDefinition)
        {
            while (Count <= i) base.Add((ColumnDefinition)null);
            // The loop pads with null entries up to index i, so a sparse insert leaves null slots
            // that this[int] returns as null.
            base[i] = columnDefinition;
            // Throws ArgumentException if the field name is already mapped, but only after the
            // slot has been written, so the list is already changed when it fails.
            _columnToIndexDictionary.Add(columnDefinition.Field, i);
            columnDefinition.Columns = this;
            // Categories are kept in first-seen order and without duplicates.
            if (!_columnCategories.Contains(columnDefinition.Category))
                _columnCategories.Add(columnDefinition.Category);
        }
        
        /// <summary>
        /// Removes  the user defined.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveUserDefined(int index)
        {
            // Removing an item shifts every later column down, so all user-defined entries are
            // unmapped first and then re-added at their new positions; default columns below
            // DefaultColumnCount keep their indexes.
            for (int col = DefaultColumnCount; col < Count; col++)
            {
                string fieldName = this[col].Field;
                _columnToIndexDictionary.Remove(fieldName);
            }
            // Only the map entries from DefaultColumnCount on are rebuilt, so index should be at
            // or above DefaultColumnCount, or default-column entries are left pointing one slot
            // too far.
            RemoveAt(index);
            for (int col = DefaultColumnCount; col < Count; col++)
            {
                string fieldName = this[col].Field;
                _columnToIndexDictionary.Add(fieldName, col);
            }
        }

        /// <summary>
        /// Removes all userdefined.
        /// </summary>
        public void RemoveAllUserdefined()
        {
            // Walks backwards so RemoveAt never shifts a column that has not yet been visited.
            for (int col = Count - 1; col >= DefaultColumnCount; col--)
            {
                string fieldName = this[col].Field;
                _columnToIndexDictionary.Remove(fieldName);
                RemoveAt(col);
            }
        }
        #endregion
    }
}
