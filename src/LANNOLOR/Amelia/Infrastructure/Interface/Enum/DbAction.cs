namespace LANNOLOR.Amelia.Infrastructure.Interface.Enum
{
    /// <summary>
    /// What a command did to a row, reported per row in the command's result (CommandResultInfo)
    /// and in scenario update events. The commands name the same action in several ways, so each
    /// group below shares one value. The readers that tell the groups apart are
    /// DataTableContainer (validation after a command, swapping Insert and Delete after an undo)
    /// and ScenarioManager (carrying edits into child alternatives). Every value of a group is
    /// distinct from the other groups that appear in the same switch of those readers.
    /// </summary>
    public enum DbAction
    {
        // A row was added: the validation is run on it, an undo reports it as deleted.
        Insert = 0,
        Inserted = Insert,

        // A row was removed: its validation entry is dropped, an undo reports it as inserted,
        // and the row is removed in the child alternatives (ScenarioManager reads DeleteByMuid).
        Delete = 1,
        Deleted = Delete,
        DeleteByMuid = Delete,

        // A value of a row changed in the field the result names; the validation is run again and
        // the value is carried to the child alternatives. A geometry change is the same action
        // with the field "geometry" (BaseDataSource.SetValueInChildAlternatives tells it by the
        // field name), and several commands already report it as Update.
        Update = 2,
        Updated = Update,
        UpdateValue = Update,
        SetField = Update,
        SetSqn = Update,
        Edit = Update,
        Modify = Update,
        RowValueChanged = Update,
        ChangeForeignKey = Update,
        MetaData = Update,
        UpdateGeometry = Update,
        Geometry = Update,
        Geom = Update,
        Spatial = Update,

        // A row was renamed. The MUID of the result holds the two names joined by ';', the
        // current name first (DataTableContainer moves the validation entry from the second to
        // the first, ScenarioManager renames the second in the child alternatives). A scenario
        // rename is reported with the same action.
        UpdateMuid = 3,
        ManualRenameUpdate = UpdateMuid,
        UpdateFieldIfDataTypeIsShort = UpdateMuid,

        // Field updates that ScenarioManager carries to child alternatives like Update but that do
        // not trigger the validation in DataTableContainer; no command of this module reports them.
        UpdateField = 4,
        UpdateFieldIfDataTypeIsDouble = 5,
        UpdateFieldIfDataTypeIsInt = 6,
    }
}
