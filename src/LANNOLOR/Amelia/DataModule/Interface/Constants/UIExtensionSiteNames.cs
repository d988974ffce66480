namespace LANNOLOR.Amelia.DataModule.Interface.Constants
{
    /// <summary>
    /// Base of the module's UI extension site names; the module derives its own class from it.
    /// </summary>
    public class UIExtensionSiteNames
    {
    }
}
