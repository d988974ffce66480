/*
 * Inherits all command names from the interface constants class and adds none.
 */
namespace LANNOLOR.Amelia.DataModule.Constants
{
    public class CommandNames : DataModule.Interface.Constants.CommandNames
    {

    }

}
