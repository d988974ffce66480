namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The kind of element an ECOLAB template applies to (msm_ECOLABTemplate.TypeNo).
    /// </summary>
    public enum ECOLABTemplateType
    {
        Node = 1,
        Link = 2
    }

    /// <summary>
    /// Where an ECOLAB template applies (msm_ECOLABTemplate.ConnectionTypeNo). As for the AD
    /// components (msm_ADComponentIni), 1 is the whole network (the default), 2 one element,
    /// the node or link named in the row, and 3 a selection.
    /// </summary>
    public enum ECOLABConnectionType
    {
        Nodes = 2,
        Links = 2,
        Selection = 3
    }

    /// <summary>
    /// Time variation of a boundary (msm_BBoundary.VariationNo): 1 constant, 2 daily profile,
    /// 3 time series file.
    /// </summary>
    public enum VariationValues
    {
        TSFile = 3
    }

    /// <summary>
    /// Validity of a boundary (msm_BBoundary.ValidityIntervalNo): 0 (the default) the whole
    /// simulation, 1 the row's own interval.
    /// </summary>
    public enum VariationTableValidityHandling
    {
        individual = 1
    }

    /// <summary>
    /// Valve types (mw_Valve.TypeNo) whose head loss is given by a curve.
    /// </summary>
    public enum ValveTypes
    {
        TimeControlled = 5,
        PressureControlled = 6
    }
}
