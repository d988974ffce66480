namespace LANNOLOR.Amelia.DataModule.Interface.Constants
{
    /// <summary>
    /// Names of the event broker topics the data module fires or subscribes to. Topics that other
    /// files fire or subscribe to by literal carry that same literal here, so a publisher using
    /// the constant and a subscriber using the literal meet on one topic.
    /// </summary>
    public class EventTopicNames
    {
        // Fired by the shell when a project root node is created; the module hooks its project
        // nodes under it.
        public const string HookModuleToProjectRoot = "HookModuleToProjectRoot";

        // Fired by the shell before the project file is written.
        public const string BeforeProjectFileSave = "BeforeProjectFileSave";

        // Fired before and after the database behind the project is replaced (ScenarioManager and
        // the undo manager use the literals).
        public const string DataBaseChanging = "DataBaseChanging";
        public const string DataBaseChanged = "DataBaseChanged";

        // A request to add a user-defined column at run time, and the notice sent to the UI once
        // columns were added.
        public const string AskForAddUserDefinedColumn = "AskForAddUserDefinedColumn";
        public const string AddUserDefinedColumnUI = "AddUserDefinedColumnUI";
    }
}
