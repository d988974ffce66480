namespace LANNOLOR.Amelia.DataModule.Services.DataModelDCTypes
{
    /// <summary>
    /// Column names every model table has.
    /// </summary>
    public static class MUData
    {
        public const string _MUID = "MUID";
    }
}
