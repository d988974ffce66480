namespace LANNOLOR.Amelia.DataModule.Services
{
    // Codes of the integer option columns that AmeliaDefaultValues fills with a default. Each value
    // is the code stored in the column; the numbering follows the column's domain (the domain
    // resource keys are "<domain><code>", e.g. msmHDProjectTimeStepNo1) and the checks the tables
    // make on the column.

    /// <summary>
    /// File options of msm_HDProject (CRFFileNo, HDHotStartNo, LTSNo, ...). 0 is "not used",
    /// as in msmProject_GenerateJobListNo0; 2 means "from file" (MsmHDProjectTable validation).
    /// </summary>
    public enum HDFileUsageType
    {
        None = 0,
    }

    /// <summary>
    /// File options of msm_RRProject (ADPRunoffFileNo, RDIHotstartNo); 2 means "from file".
    /// </summary>
    public enum RRFileUsageType
    {
        None = 0,
    }

    /// <summary>
    /// msm_HDProject.ADPNetworkFileNo; 2 means "from file".
    /// </summary>
    public enum ADPFileUsageType
    {
        None = 0,
    }

    /// <summary>
    /// ms_Tab.TypeNo. Codes taken by other curve kinds: 1, 2 and 15 pump curves, 6 QH relation,
    /// 10 valve rating curve, 11 time-area curve, 13 DQ relation, 31 basin geometry.
    /// </summary>
    public enum TabulatedProfileUsageType
    {
        TunnelShape = 50,
    }

    /// <summary>
    /// msm_RTCSensor.TypeNo; 8 and 9 are the sensors that need a rule.
    /// </summary>
    public enum RMLocationTypeNo
    {
        AssetLevelSensor = 1,
    }

    /// <summary>
    /// msm_RTC.StructureTypeNo: 1 pump, 2 weir, 3 orifice gate, 4 orifice weir, 5 valve; a
    /// virtual structure names none of them.
    /// </summary>
    public enum RTCStructureType
    {
        RTCStructureType_Virtual = 6,
    }

    /// <summary>
    /// msm_LoadPoint.LoadConnectionTypeNo (domain msmLoadPoint_LoadConnectionTypeNo 1 and 2).
    /// </summary>
    public enum LoadConnectionType
    {
        ToNode = 1,
    }

    /// <summary>
    /// msm_RRProject.SRQComputationNo.
    /// </summary>
    public enum RRTimeSeriesType
    {
        SpecifiedDatastream = 1,
    }

    /// <summary>
    /// msm_HDProject.ELIntegrationNo (domain msmHDProjectELIntegrationNo 1 to 3).
    /// </summary>
    public enum ELIntegrationType
    {
        Standard = 1,
    }

    /// <summary>
    /// msm_HDProject.TimeStepType (domain msmHDProjectTimeStepNo 1 and 2): 1 needs only the fixed
    /// step, 2 the minimum, maximum and increase factor.
    /// </summary>
    public enum HDTimeStepType
    {
        Fixed = 1,
    }

    /// <summary>
    /// msm_HDProject.HDOutputNo (domain msmHDProjectHDOutputNo 1 to 3): 1 saves into the project
    /// folder, 2 into HDFolderPath, 3 under HDName.
    /// </summary>
    public enum HDResultOutputType
    {
        EveryNsec = 1,
    }

    /// <summary>
    /// ms_CRS.TypeNo (domain msCRS_TypeNo 1 to 4).
    /// </summary>
    public enum CrossSectionUsageType
    {
        OpenChannel = 1,
    }

    /// <summary>
    /// ms_CRSD.MarksValue.
    /// </summary>
    public enum MouseFileMarksValue
    {
        MouseFileMarksValue_Comma = 0,
    }
}
