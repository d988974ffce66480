namespace LANNOLOR.Amelia.Infrastructure.Interface.Enum
{
    /// <summary>
    /// Why the database in use changes (DbChangeEventArgs.Reason).
    /// </summary>
    public enum InvokeReason
    {
        /// <summary>A project file was opened; its saved project data has been read.</summary>
        OpenProjectFile,

        /// <summary>The user changed it within the open project, e.g. by activating a scenario.</summary>
        Manual,
    }
}
