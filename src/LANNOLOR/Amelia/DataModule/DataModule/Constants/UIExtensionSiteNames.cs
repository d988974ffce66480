/*
 * Inherits all UI extension site names from the interface constants class and adds none.
 */
namespace LANNOLOR.Amelia.DataModule.Constants
{
    public class UIExtensionSiteNames : DataModule.Interface.Constants.UIExtensionSiteNames
    {

    }
}
