namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    // The status-code types a column holds codes of, passed to the ColumnDefinition constructor
    // that takes a status-code type. The values are the ones the other tables pass as literals:
    // 1 element status of the collection system, 3 model (sub model), 4 network type, 5 element
    // status of water distribution.

    /// <summary>
    /// Status-code type of the element status column.
    /// </summary>
    public static class ElementStatus
    {
        public const int Active = 1;
    }

    /// <summary>
    /// Status-code type of the model (sub model) column.
    /// </summary>
    public static class NetworkModel
    {
        public const int PrimaryModel = 3;
    }

    /// <summary>
    /// Status-code type of the network type column.
    /// </summary>
    public static class NetworkType
    {
        public const int SurfaceWater = 4;
    }

    /// <summary>
    /// Status-code types of the element status and network type columns.
    /// </summary>
    public static class ColumnEnumType
    {
        public const int ElementStateType = 1;
        public const int NetworkType = 4;
    }

    /// <summary>
    /// Status-code type of the element status column of the water-distribution tables.
    /// </summary>
    public static class SqlDbTypeDb2
    {
        public const int Char = 5;
    }
}
