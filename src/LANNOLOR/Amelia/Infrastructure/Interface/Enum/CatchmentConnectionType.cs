namespace LANNOLOR.Amelia.Infrastructure.Interface.Enum
{
    /// <summary>
    /// msm_CatchCon.TypeNo: what a catchment connection ends on. Node ends on a node; Link and
    /// Channel both end on a link (MsmCatchConTable reads 2 and 3 alike).
    /// </summary>
    public enum CatchmentConnectionType
    {
        Node = 1,
        Link = 2,
        Channel = 3,
    }
}
