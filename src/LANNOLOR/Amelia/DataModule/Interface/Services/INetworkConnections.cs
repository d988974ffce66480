using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The elements up- and downstream of a network element.
    /// </summary>
    public interface INetworkConnections
    {
        List<string> UpstreamFeatures { get; }

        List<string> DownstreamFeatures { get; }
    }
}
