/*
 * Holds the model's table names as string constants, grouped by prefix (m_, ms_, msm_, mw_). Each
 * constant applies nameof to itself, so its value is exactly its identifier, case included, and
 * renaming a field changes the table name it carries. Because they are const, the strings are
 * copied into every assembly that uses them when that assembly compiles, so a changed value
 * reaches callers only after they are rebuilt.
 */
namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// Names of the model tables, as the database and the table container know them.
    /// </summary>
    public static class MUName
    {
        /// <summary>
        /// Each prefix group is in ordinal order, with upper-case letters before lower-case ones.
        /// That is why msm_ResultSelectionQuantity follows msm_RTCSensor and mw_ppattern follows
        /// mw_Valve.
        /// </summary>
        public const string m_Bookmark = nameof(m_Bookmark);
        public const string m_Configuration = nameof(m_Configuration);
        public const string m_Measurement = nameof(m_Measurement);
        public const string m_Media = nameof(m_Media);
        public const string m_Selection = nameof(m_Selection);
        public const string m_Station = nameof(m_Station);
        public const string m_StationCon = nameof(m_StationCon);
        public const string m_Status = nameof(m_Status);
        public const string m_StatusCode = nameof(m_StatusCode);

        /// <summary>
        /// The D-suffixed names in this group (ms_CRSD, ms_DPPatternD, ms_DPProfileD, ms_TabD) are
        /// distinct strings from their unsuffixed partners, so each one names its own table.
        /// </summary>
        public const string ms_CRS = nameof(ms_CRS);
        public const string ms_CRSD = nameof(ms_CRSD);
        public const string ms_DPPattern = nameof(ms_DPPattern);
        public const string ms_DPPatternD = nameof(ms_DPPatternD);
        public const string ms_DPProfile = nameof(ms_DPProfile);
        public const string ms_DPProfileD = nameof(ms_DPProfileD);
        public const string ms_DPSchedule = nameof(ms_DPSchedule);
        public const string ms_DPSpecDay = nameof(ms_DPSpecDay);
        public const string ms_Material = nameof(ms_Material);
        public const string ms_ProcessedCRSD = nameof(ms_ProcessedCRSD);
        public const string ms_Tab = nameof(ms_Tab);
        public const string ms_TabD = nameof(ms_TabD);

        /// <summary>
        /// Several names here begin with another whole name: msm_ADComponent and
        /// msm_ADComponentIni, msm_LTSInit and msm_LTSInito, msm_LoadPoint and
        /// msm_LoadPointConnection. A prefix match on table names, such as StartsWith or a LIKE
        /// pattern ending in %, catches both, so comparisons must use whole names.
        /// </summary>
        public const string msm_ADComponent = nameof(msm_ADComponent);
        public const string msm_ADComponentIni = nameof(msm_ADComponentIni);
        public const string msm_ADDispersion = nameof(msm_ADDispersion);
        public const string msm_ADDispersionLocal = nameof(msm_ADDispersionLocal);
        public const string msm_BBoundary = nameof(msm_BBoundary);
        public const string msm_CatchCon = nameof(msm_CatchCon);
        public const string msm_Catchment = nameof(msm_Catchment);
        public const string msm_CurbInlet = nameof(msm_CurbInlet);
        public const string msm_ECOLABCoeff = nameof(msm_ECOLABCoeff);
        public const string msm_ECOLABComponent = nameof(msm_ECOLABComponent);
        public const string msm_ECOLABForcing = nameof(msm_ECOLABForcing);
        public const string msm_ECOLABTemplate = nameof(msm_ECOLABTemplate);
        public const string msm_HDProject = nameof(msm_HDProject);
        public const string msm_HParA = nameof(msm_HParA);
        public const string msm_HParB = nameof(msm_HParB);
        public const string msm_HParC = nameof(msm_HParC);
        public const string msm_HParRDII = nameof(msm_HParRDII);
        public const string msm_HtmlSummary = nameof(msm_HtmlSummary);
        public const string msm_LIDcontrol = nameof(msm_LIDcontrol);
        public const string msm_LIDusage = nameof(msm_LIDusage);
        public const string msm_LTSInit = nameof(msm_LTSInit);
        public const string msm_LTSInito = nameof(msm_LTSInito);
        public const string msm_LTSJobStart = nameof(msm_LTSJobStart);
        public const string msm_LTSJobStop = nameof(msm_LTSJobStop);
        public const string msm_LTSResult = nameof(msm_LTSResult);
        public const string msm_LTSResultLocal = nameof(msm_LTSResultLocal);
        public const string msm_LTSRunM = nameof(msm_LTSRunM);
        public const string msm_LTSRunS = nameof(msm_LTSRunS);
        public const string msm_Link = nameof(msm_Link);
        public const string msm_LoadPoint = nameof(msm_LoadPoint);
        public const string msm_LoadPointConnection = nameof(msm_LoadPointConnection);
        public const string msm_LossPar = nameof(msm_LossPar);
        public const string msm_Node = nameof(msm_Node);
        public const string msm_OnGrade = nameof(msm_OnGrade);
        public const string msm_OnGradeD = nameof(msm_OnGradeD);
        public const string msm_Orifice = nameof(msm_Orifice);
        public const string msm_Pump = nameof(msm_Pump);
        public const string msm_RRProject = nameof(msm_RRProject);
        public const string msm_RS = nameof(msm_RS);
        public const string msm_RTC = nameof(msm_RTC);
        public const string msm_RTCPID = nameof(msm_RTCPID);
        public const string msm_RTCRule = nameof(msm_RTCRule);
        public const string msm_RTCSensor = nameof(msm_RTCSensor);
        public const string msm_ResultSelectionQuantity = nameof(msm_ResultSelectionQuantity);
        public const string msm_SWQPollutant = nameof(msm_SWQPollutant);
        /// <summary>
        /// Valve and Pump appear under both msm_ and mw_, so the prefix is part of what tells these
        /// tables apart.
        /// </summary>
        public const string msm_Valve = nameof(msm_Valve);
        public const string msm_WQBoundaryProperties = nameof(msm_WQBoundaryProperties);
        public const string msm_Weir = nameof(msm_Weir);

        public const string mw_Control = nameof(mw_Control);
        public const string mw_DemAlloc = nameof(mw_DemAlloc);
        public const string mw_DemAllocConn = nameof(mw_DemAllocConn);
        public const string mw_Junction = nameof(mw_Junction);
        public const string mw_MDemand = nameof(mw_MDemand);
        public const string mw_Pipe = nameof(mw_Pipe);
        public const string mw_Pump = nameof(mw_Pump);
        public const string mw_PumpStation = nameof(mw_PumpStation);
        public const string mw_PumpStationConn = nameof(mw_PumpStationConn);
        public const string mw_Tank = nameof(mw_Tank);
        public const string mw_Valve = nameof(mw_Valve);
        /// <summary>
        /// These three names are lower-case, unlike the rest of the mw_ group, and nameof keeps
        /// that case. A case-sensitive comparison with a differently cased spelling will not match
        /// them.
        /// </summary>
        public const string mw_ppattern = nameof(mw_ppattern);
        public const string mw_ppatternd = nameof(mw_ppatternd);
        public const string mw_specday = nameof(mw_specday);
    }
}
