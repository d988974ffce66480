namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// Constants shared by the module's classes.
    /// </summary>
    public static class DataModuleConstants
    {
        /// <summary>
        /// Data contract namespace of the table commands kept in the undo history; all commands
        /// use the same one so the serializer finds them among the known types.
        /// </summary>
        public const string TableCommandsNameSpace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands";
    }
}
