using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A group of tables that change together between alternatives.
    /// </summary>
    public interface IAlternativeGroup
    {
        string Name { get; }

        List<string> Tables { get; }

        IAlternative BaseAlternative { get; }

        IAlternative ActiveAlternative { get; }
    }
}
