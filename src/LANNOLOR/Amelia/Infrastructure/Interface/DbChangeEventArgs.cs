using System;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// Arguments of the DataBaseChanging and DataBaseChanged topics.
    /// </summary>
    public class DbChangeEventArgs : EventArgs
    {
        /// <param name="dbType">Kind of the database in use after the change; Unknown while it is
        /// not known yet.</param>
        /// <param name="reason">What caused the change.</param>
        public DbChangeEventArgs(DBTypes dbType, InvokeReason reason)
        {
            DBType = dbType;
            Reason = reason;
        }

        public DBTypes DBType { get; private set; }

        public InvokeReason Reason { get; private set; }
    }
}
