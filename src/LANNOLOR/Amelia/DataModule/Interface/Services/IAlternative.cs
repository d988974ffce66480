using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// An alternative of a group of tables; its rows are the rows stored under its AltID.
    /// </summary>
    public interface IAlternative
    {
        int AltID { get; }

        string Name { get; }

        IAlternativeGroup Group { get; }

        IAlternative Parent { get; }

        List<IAlternative> Children { get; }

        bool IsBase { get; }

        bool IsActive { get; }

        IAlternative FindInChildren(int altID);

        IAlternative FindInChildren(string name);
    }
}
