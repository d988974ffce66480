// Stand-in for the maker's network-tracing library: shortest path between two nodes over the
// links of a network.
using System;
using System.Collections.Generic;
using NetTopologySuite.IO;

namespace LANNOLOR.Tracing
{
    /// <summary>
    /// Dijkstra's algorithm over the links given by their MUID. A link joins its upstream and
    /// downstream node and may be walked either way; its weight is the length of its WKB geometry
    /// (0 when it has none). Links missing a node are left out.
    /// </summary>
    public class Dijkstra
    {
        private struct Step
        {
            public string LinkMUID;
            public IConnections Link;
            public string OtherNode;
            public double Length;
        }

        /// <summary>
        /// Finds the shortest path from node <paramref name="fromMuid"/> to node
        /// <paramref name="toMuid"/>. Returns the links in path order, an empty list when both are
        /// the same node, and null when no path joins them.
        /// </summary>
        /// <param name="connections">The links, keyed by link MUID.</param>
        public List<EdgeInShortestPath> ShortestPath(string fromMuid, string toMuid, Dictionary<string, IConnections> connections)
        {
            if (fromMuid == toMuid)
                return new List<EdgeInShortestPath>();

            Dictionary<string, List<Step>> graph = BuildGraph(connections);
            if (!graph.ContainsKey(fromMuid) || !graph.ContainsKey(toMuid))
                return null;

            Dictionary<string, double> distance = new Dictionary<string, double>(StringComparer.Ordinal) { { fromMuid, 0 } };
            Dictionary<string, KeyValuePair<string, Step>> reachedBy = new Dictionary<string, KeyValuePair<string, Step>>(StringComparer.Ordinal);
            HashSet<string> done = new HashSet<string>(StringComparer.Ordinal);
            // Ordered by distance, then by an insertion counter so equal distances can coexist.
            SortedSet<Tuple<double, long, string>> queue = new SortedSet<Tuple<double, long, string>>();
            long counter = 0;
            queue.Add(Tuple.Create(0.0, counter++, fromMuid));

            while (queue.Count > 0)
            {
                Tuple<double, long, string> first = queue.Min;
                queue.Remove(first);
                string node = first.Item3;
                if (!done.Add(node))
                    continue;
                if (node == toMuid)
                    break;

                foreach (Step step in graph[node])
                {
                    if (done.Contains(step.OtherNode))
                        continue;
                    double candidate = first.Item1 + step.Length;
                    double known;
                    if (distance.TryGetValue(step.OtherNode, out known) && known <= candidate)
                        continue;
                    distance[step.OtherNode] = candidate;
                    reachedBy[step.OtherNode] = new KeyValuePair<string, Step>(node, step);
                    queue.Add(Tuple.Create(candidate, counter++, step.OtherNode));
                }
            }

            if (!reachedBy.ContainsKey(toMuid))
                return null;

            List<EdgeInShortestPath> path = new List<EdgeInShortestPath>();
            for (string node = toMuid; node != fromMuid; node = reachedBy[node].Key)
            {
                KeyValuePair<string, Step> previous = reachedBy[node];
                path.Add(new EdgeInShortestPath
                {
                    LinkMUID = previous.Value.LinkMUID,
                    TableName = previous.Value.Link.TableName,
                    StartNodeMUID = previous.Key,
                    EndNodeMUID = node,
                    Length = previous.Value.Length
                });
            }
            path.Reverse();
            return path;
        }

        private static Dictionary<string, List<Step>> BuildGraph(Dictionary<string, IConnections> connections)
        {
            WKBReader reader = new WKBReader();
            Dictionary<string, List<Step>> graph = new Dictionary<string, List<Step>>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, IConnections> link in connections)
            {
                string up = link.Value.UpstreamNodeMUID;
                string down = link.Value.DownstreamNodeMUID;
                if (string.IsNullOrEmpty(up) || string.IsNullOrEmpty(down))
                    continue;
                double length = link.Value.WKB == null ? 0 : reader.Read(link.Value.WKB).Length;
                AddStep(graph, up, new Step { LinkMUID = link.Key, Link = link.Value, OtherNode = down, Length = length });
                AddStep(graph, down, new Step { LinkMUID = link.Key, Link = link.Value, OtherNode = up, Length = length });
            }
            return graph;
        }

        private static void AddStep(Dictionary<string, List<Step>> graph, string node, Step step)
        {
            List<Step> steps;
            if (!graph.TryGetValue(node, out steps))
            {
                steps = new List<Step>();
                graph.Add(node, steps);
            }
            steps.Add(step);
        }
    }
}
