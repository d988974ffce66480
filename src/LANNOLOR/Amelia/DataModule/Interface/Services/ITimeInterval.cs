using System;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A span of time.
    /// </summary>
    public interface ITimeInterval
    {
        DateTime Start { get; }

        DateTime End { get; }
    }
}
