namespace LANNOLOR.Amelia.DataModule.Interface.DataType
{
    /// <summary>
    /// What CreateConnectivity does with a link whose ends may lie near nodes.
    /// </summary>
    public enum ConnectivityUpdateAction
    {
        // Leave the link as it is.
        None = 0,

        // Snap both ends to the nearest nodes and store their ids.
        SnapToNearestNodes = 1
    }
}
