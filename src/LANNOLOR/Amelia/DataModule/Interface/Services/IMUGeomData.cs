namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A row of a table that has a geometry.
    /// </summary>
    public interface IMUGeomData : IMUData
    {
    }
}
