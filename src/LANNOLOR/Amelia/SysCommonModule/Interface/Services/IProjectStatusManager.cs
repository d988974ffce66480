namespace LANNOLOR.Amelia.SysCommonModule.Interface.Services
{
    /// <summary>
    /// The shell's record of whether the open project has unsaved changes.
    /// </summary>
    public interface IProjectStatusManager
    {
        /// <summary>
        /// Marks the project as changed (true) or as saved (false).
        /// </summary>
        void SetModified(bool modified);
    }
}
