/*
 * Inherits all workspace names from the interface constants class and adds none.
 */
namespace LANNOLOR.Amelia.DataModule.Constants
{
    public class WorkspaceNames : DataModule.Interface.Constants.WorkspaceNames
    {

    }
}
