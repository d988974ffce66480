using System;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation
{
    /// <summary>
    /// Marks a data table class with the kind of table it is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DataTableTypeAttribute : Attribute
    {
        public DataTableTypeAttribute(DataTableContainer.eDataTableType dataTableType)
        {
            DataTableType = dataTableType;
        }

        public DataTableContainer.eDataTableType DataTableType { get; }
    }
}
