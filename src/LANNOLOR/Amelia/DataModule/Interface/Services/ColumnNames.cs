namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// Columns most tables have.
    /// </summary>
    public static class ColumnNames
    {
        public const string MuidColumnName = "MUID";
        public const string DescriptionColumnName = "Description";

        // Derived columns: the coordinates of a point geometry.
        public const string GeomXColumnName = "GeomX";
        public const string GeomYColumnName = "GeomY";
    }

    /// <summary>
    /// Columns the water-distribution node tables share.
    /// </summary>
    public static class MwNodeColumnNames
    {
        public const string Asset = "Asset";
        public const string Element_S = "Element_S";
    }

    /// <summary>
    /// Columns of the junction table (mw_Junction).
    /// </summary>
    public static class MWJunctionTableColumns
    {
        public const string TypeNo = "TypeNo";
        public const string ElevColumnName = "Elev";
        public const string ZColumnName = "Z";
        public const string DemCoeffColumnName = "DemCoeff";
        public const string MinPreColumnName = "MinPre";
        public const string Em_FlowCoeffColumnName = "Em_FlowCoeff";
        public const string DataSourceColumnName = "DataSource";
        public const string EstHeightColumnName = "EstHeight";
        public const string FFPREREQColumnName = "FFPREREQ";
        public const string FFFLOREQColumnName = "FFFLOREQ";
        public const string gFColumnName = "gF";
        public const string smFColumnName = "smF";
    }

    /// <summary>
    /// Columns of the demand table (mw_MDemand).
    /// </summary>
    public static class MwDemandColumnNames
    {
        public const string JunctionId = "JunctionID";
    }

    /// <summary>
    /// Columns of the control table (mw_Control).
    /// </summary>
    public static class MwControlColumnNames
    {
        public const string ControlJunctionId = "ControlJunctionID";
    }

    /// <summary>
    /// Water-distribution tables that refer to junctions.
    /// </summary>
    public static class TableNames
    {
        public const string PipeTableName = "mw_Pipe";
        public const string PumpTableName = "mw_Pump";
        public const string ControlTableName = "mw_Control";
    }
}
