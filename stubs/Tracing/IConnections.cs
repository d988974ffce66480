// Stand-in for the maker's network-tracing library: a link of the network with its end nodes,
// geometry and neighbouring links.
using System.Collections.Generic;

namespace LANNOLOR.Tracing
{
    public interface IConnections
    {
        /// <summary>The node the link starts at (its from-node).</summary>
        string UpstreamNodeMUID { get; }

        /// <summary>The node the link ends at (its to-node).</summary>
        string DownstreamNodeMUID { get; }

        /// <summary>The table the link comes from.</summary>
        string TableName { get; }

        /// <summary>MUIDs of the links connected at the upstream end.</summary>
        List<string> UpstreamLinks { get; }

        /// <summary>MUIDs of the links connected at the downstream end.</summary>
        List<string> DownstreamLinks { get; }

        /// <summary>The link's line geometry as WKB.</summary>
        byte[] WKB { get; }
    }
}
