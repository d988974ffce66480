using LANNOLOR.Amelia.DataModule.Services.DataTables;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The columns of a table; the built-in ones come first, user-defined ones after
    /// DefaultColumnCount.
    /// </summary>
    public interface IColumnDefinitions
    {
        int Count { get; }

        int DefaultColumnCount { get; set; }

        IColumnDefinition this[int index] { get; }

        IColumnDefinition this[string columnFieldName] { get; }

        /// <summary>
        /// The position of a field's column, or -1.
        /// </summary>
        int GetIndex(string columnFieldName);

        void Add(ColumnDefinition columnDefinition);
    }
}
