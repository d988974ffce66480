namespace LANNOLOR.Amelia.ProjectNodeData.Interface
{
    /// <summary>
    /// How long the project root keeps a module's attached data.
    /// </summary>
    public enum ModuleRootNodeModelType
    {
        /// <summary>Kept for the whole run, across project closes and opens.</summary>
        PermanentNode,
    }
}
