namespace LANNOLOR.Amelia.DataModule.Services.DataModelDCTypes
{
    /// <summary>
    /// Column names shared by the tables whose rows run from one node to another (links, weirs,
    /// pumps, orifices, valves, curb inlets).
    /// </summary>
    public static class GeoTable
    {
        public const string _FromNodeID = "_FromNodeID";
        public const string _ToNodeID = "_ToNodeID";
    }
}
