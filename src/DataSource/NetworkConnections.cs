namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    using System.Collections.Generic;

    using LANNOLOR.Amelia.DataModule.Interface.Services;

    /// <summary>
    /// The upstream and downstream connections of a node or link.
    /// </summary>
    public class NetworkConnections : INetworkConnections
    {
        /// <summary>
        /// The _upstream features
        /// </summary>
        private List<string> _upstreamFeatures;

        /// <summary>
        /// The _downstream features
        /// </summary>
        private List<string> _downstreamFeatures;

        /// <summary>
        /// Gets or sets the upstream features.
        /// </summary>
        /// <value>The upstream features.</value>
        public List<string> UpstreamFeatures 
        {
            // The list itself is returned, so changes made by callers show up here. The value may
            // be null until it is assigned.
            get { return _upstreamFeatures; }
            set { _upstreamFeatures = value; }
        }

        /// <summary>
        /// Gets or sets the downstream features.
        /// </summary>
        /// <value>The downstream features.</value>
        public List<string> DownstreamFeatures 
        {
            // Same as UpstreamFeatures: the list is shared by reference and has no default value.
            get { return _downstreamFeatures; }
            set { _downstreamFeatures = value; }
        }
    }
}
