using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Interface.EventArgs
{
    /// <summary>
    /// One change a command made in a table: the action, the row it touched and, where it
    /// applies, the field and the value written (or other data that goes with the action).
    /// </summary>
    public class CommandResultInfo
    {
        /// <param name="action">What was done to the row.</param>
        /// <param name="muid">The row's MUID; for a rename "new;old".</param>
        /// <param name="field">The field written, if any.</param>
        /// <param name="args">The value written or the data that goes with the action.</param>
        public CommandResultInfo(DbAction action, string muid, string field = null, object args = null)
        {
            Action = action;
            Muid = muid;
            Field = field;
            Tag = args;
        }

        /// <summary>
        /// Settable, so an undone command can report the inverse action.
        /// </summary>
        public DbAction Action { get; set; }

        public string Muid { get; private set; }

        public string Field { get; private set; }

        public object Tag { get; private set; }
    }
}
