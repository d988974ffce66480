namespace LANNOLOR.Amelia.DataModule.Interface.Constants
{
    /// <summary>
    /// Base of the module's workspace names; the module derives its own class from it.
    /// </summary>
    public class WorkspaceNames
    {
    }
}
