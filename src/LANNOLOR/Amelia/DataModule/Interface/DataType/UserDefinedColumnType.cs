namespace LANNOLOR.Amelia.DataModule.Interface.DataType
{
    /// <summary>
    /// How a user-defined column is added to a table. The module controller asks with
    /// None/Normal/Derived, the table handles NonDrivenEditable/NonDrivenEditableFromDb/Derived.
    /// </summary>
    public enum UserDefinedColumnType
    {
        // A new editable column requested at run time: the field is added to the database table.
        NonDrivenEditable = 0,
        None = NonDrivenEditable,

        // An editable column restored from the project: the field already exists in the
        // database table and is only linked.
        NonDrivenEditableFromDb = 1,
        Normal = NonDrivenEditableFromDb,

        // A read-only column computed from an expression; it has no database field.
        Derived = 2
    }
}
