namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    /// <summary>
    /// A geometry in Well-Known Text form. The module names this type only in a using alias;
    /// geometries travel as Well-Known Binary.
    /// </summary>
    public class WellKnownText
    {
    }
}
