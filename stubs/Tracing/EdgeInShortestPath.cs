// Stand-in for the maker's network-tracing library: one link of a path found by Dijkstra.
namespace LANNOLOR.Tracing
{
    /// <summary>
    /// A link on a shortest path, with the nodes in the order the path passes them (the reverse of
    /// the link's own from/to order when the path runs against it).
    /// </summary>
    public class EdgeInShortestPath
    {
        public string LinkMUID { get; set; }

        public string TableName { get; set; }

        /// <summary>The node where the path enters the link.</summary>
        public string StartNodeMUID { get; set; }

        /// <summary>The node where the path leaves the link.</summary>
        public string EndNodeMUID { get; set; }

        /// <summary>The link's length (the weight used by the search).</summary>
        public double Length { get; set; }
    }
}
