// Stand-in for the maker's network-tracing library: the plain implementation of IConnections.
using System.Collections.Generic;

namespace LANNOLOR.Tracing
{
    public class Connections : IConnections
    {
        public string UpstreamNodeMUID { get; set; }

        public string DownstreamNodeMUID { get; set; }

        public string TableName { get; set; }

        public List<string> UpstreamLinks { get; set; }

        public List<string> DownstreamLinks { get; set; }

        public byte[] WKB { get; set; }
    }
}
