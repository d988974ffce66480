using System;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation
{
    /// <summary>
    /// Marks a data table class as immutable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DataTableImmutableAttribute : Attribute
    {
    }
}
