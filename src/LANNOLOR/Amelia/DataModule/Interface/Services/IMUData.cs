namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A row of a model table: its MUID and the alternative it belongs to.
    /// </summary>
    public interface IMUData
    {
        string MUID { get; set; }

        int AltID { get; }
    }
}
