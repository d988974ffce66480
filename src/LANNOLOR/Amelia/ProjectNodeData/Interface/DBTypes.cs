namespace LANNOLOR.Amelia.ProjectNodeData.Interface
{
    /// <summary>
    /// Kind of model database a project uses.
    /// </summary>
    public enum DBTypes
    {
        Unknown,
        SpatiaLite,
        PostGIS,
    }
}
