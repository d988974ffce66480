/*
 * Holds built-in default field values for named data tables and resolves a requested default by
 * checking a user-defined tree first and the built-in set second. The static constructor fills a
 * dictionary that maps each table name to a TableDefaultValue, whose DefaultValues map field names
 * to boxed int, double, string or DateTime objects. Each typed getter calls
 * GetUserDefinedDefaultValue first. If that returns an override, the getter treats it as text and
 * parses it; otherwise it reads the built-in entry and unboxes it to the requested type. Overrides
 * are written with SetUserDefinedDefaultValue into DefaultValueRootNode, which must be assigned
 * before any override can be stored or found.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LANNOLOR.Amelia.DataModule.Services.DefaultValues;


namespace LANNOLOR.Amelia.DataModule.Services
{
    /// <summary>
    /// Static, so the built-in tables are built once, before the first use of any member. Both
    /// sources of defaults, the built-in dictionary and the user-defined root, are shared by every
    /// caller.
    /// </summary>
    public static class AmeliaDefaultValues
    {
        /// <summary>
        /// Keyed by table name with the default string comparer, so lookups are ordinal and
        /// case-sensitive: "msm_Node" is found and "MSM_NODE" is not. It is written only in the
        /// static constructor; every getter only reads it.
        /// </summary>
        private static Dictionary<string, TableDefaultValue> _tableDefaultValueDictionary =
            new Dictionary<string, TableDefaultValue>();
        /// <summary>
        /// Root of the user-defined defaults. When it is null there are no overrides, every getter
        /// falls straight through to the built-in dictionary, and SetUserDefinedDefaultValue stores
        /// nothing. Assigning a different root replaces every override at once.
        /// </summary>
        public static DefaultValueRootNode DefaultValueRootNode { get; set; }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key. Repeating a table name, or a
        /// field name within one table, therefore makes this constructor fail, and every later use
        /// of the class then throws TypeInitializationException.
        /// </summary>
        static AmeliaDefaultValues()
        {
            // Reused for every table: a fresh instance is created, registered under its table
            // name, and only then filled. Filling after registering works because the dictionary
            // holds a reference to the same object that the later Add calls populate.
            TableDefaultValue tableDefaultValue;

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_Node", tableDefaultValue);
            //MS
            tableDefaultValue.DefaultValues.Add("GeomX", 0.0);
            tableDefaultValue.DefaultValues.Add("GeomY", 0.0);
            // Written as the int 1, not 1.0, so TypeNo is read through GetDefaultValueInt;
            // GetDefaultValueDouble cannot unbox a boxed int and would throw instead of widening
            // it.
            tableDefaultValue.DefaultValues.Add("TypeNo", 1);
            tableDefaultValue.DefaultValues.Add("CoverTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("BufferPressure", 0.0);
            tableDefaultValue.DefaultValues.Add("SpillCoef", 1.0);
            tableDefaultValue.DefaultValues.Add("InletControlNo", 0);
            tableDefaultValue.DefaultValues.Add("QHTypeNo", 0);
            // A string default. Only GetDefaultValueString can return it, and it comes back
            // exactly as written here.
            tableDefaultValue.DefaultValues.Add("LossParID", "MOUSE Classic(Engelund)");
            tableDefaultValue.DefaultValues.Add("LossParNo", 0);
            tableDefaultValue.DefaultValues.Add("LossTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("EffAreaNo", 1);
            tableDefaultValue.DefaultValues.Add("PMTypeNo", 0);
            // 99.99, 0.98 and 0.16 are doubles, while CouplingMethod_2D further down is the int 1.
            // Fields with the same _2D suffix therefore still need different getters.
            tableDefaultValue.DefaultValues.Add("MaxFlow_2D", 99.99);
            tableDefaultValue.DefaultValues.Add("OrificeCoef_2D", 0.98);
            tableDefaultValue.DefaultValues.Add("QdH_2D", 0.0);
            tableDefaultValue.DefaultValues.Add("CouplingMethod_2D", 1);
            tableDefaultValue.DefaultValues.Add("InletArea_2D", 0.16);
            tableDefaultValue.DefaultValues.Add("CrestWidth_2D", 1.0);
            tableDefaultValue.DefaultValues.Add("ScaleFactor_2D", 1.0);
            tableDefaultValue.DefaultValues.Add("Exponent_2D", 1.0);
            tableDefaultValue.DefaultValues.Add("InfiltrationNo", 1);
            tableDefaultValue.DefaultValues.Add("KfsBottomNo", 0);

            tableDefaultValue = new TableDefaultValue();
            // This table holds two double defaults, ADWPini and ADWPmin, both 60.0.
            _tableDefaultValueDictionary.Add("msm_SWQPollutant", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("ADWPini", 60.0);
            tableDefaultValue.DefaultValues.Add("ADWPmin", 60.0);

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_LossPar", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("OutletShapeNo", 1);
            tableDefaultValue.DefaultValues.Add("CoeffNo", 1);
            // EffAreaNo also appears under msm_Node. The same field name may repeat across tables
            // because each table has its own DefaultValues dictionary; only a repeat inside one
            // table would break the constructor.
            tableDefaultValue.DefaultValues.Add("EffAreaNo", 1);

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_CurbInlet", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("TypeNo", 2);
            tableDefaultValue.DefaultValues.Add("NoOfCurbInlets", 1);
            tableDefaultValue.DefaultValues.Add("SlopeNo", 0);
            tableDefaultValue.DefaultValues.Add("BlockageNo", 0);

            // RDII
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_HParRDII", tableDefaultValue);
            // MUID gets the text "-DEFAULT-". The same text is the default for ModelAParAID,
            // ModelBParBID, ModelC1ParCID and ModelC2ParCID under msm_Catchment.
            tableDefaultValue.DefaultValues.Add("MUID", "-DEFAULT-");
            tableDefaultValue.DefaultValues.Add("Umax", 10.0);
            tableDefaultValue.DefaultValues.Add("Lmax", 100.0);
            tableDefaultValue.DefaultValues.Add("Cqof", 0.3);
            tableDefaultValue.DefaultValues.Add("GwCarea", 1.0);
            tableDefaultValue.DefaultValues.Add("Ck", 20.0);
            tableDefaultValue.DefaultValues.Add("Ckif", 500.0);
            tableDefaultValue.DefaultValues.Add("Ckbf", 2000.0);
            // SnowmeltNo is the only int in this table. Every other field, including InitGwl and
            // GWLbf0 at 10.0, is a double.
            tableDefaultValue.DefaultValues.Add("SnowmeltNo", 0);
            tableDefaultValue.DefaultValues.Add("SnowmeltC", 3.0);
            tableDefaultValue.DefaultValues.Add("Tg", 0.0);
            tableDefaultValue.DefaultValues.Add("Tif", 0.0);
            tableDefaultValue.DefaultValues.Add("Tof", 0.0);
            tableDefaultValue.DefaultValues.Add("InitU", 0.0);
            tableDefaultValue.DefaultValues.Add("InitL", 0.0);
            tableDefaultValue.DefaultValues.Add("InitOf", 0.0);
            tableDefaultValue.DefaultValues.Add("InitGwl", 10.0);
            tableDefaultValue.DefaultValues.Add("InitIf", 0.0);
            tableDefaultValue.DefaultValues.Add("GwLmin", 0.0);
            tableDefaultValue.DefaultValues.Add("GwSy", 0.1);
            tableDefaultValue.DefaultValues.Add("GWLbf0", 10.0);
            tableDefaultValue.DefaultValues.Add("GWLfl1", 0.0);

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("m_Station", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("GeomX", 0.0);
            tableDefaultValue.DefaultValues.Add("GeomY", 0.0);
            tableDefaultValue.DefaultValues.Add("LocationType", 1);
            // Chainage is the int 1 here but the double 0.0 under msm_RTCSensor. The getter that
            // works therefore depends on the table: GetDefaultValueInt for m_Station,
            // GetDefaultValueDouble for msm_RTCSensor.
            tableDefaultValue.DefaultValues.Add("Chainage", 1);

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_LIDusage", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("IncludeNo", 1);
            tableDefaultValue.DefaultValues.Add("CollectingNo", 1);
            tableDefaultValue.DefaultValues.Add("Width", 0.0);
            tableDefaultValue.DefaultValues.Add("InitSatSoil", 0.0);
            tableDefaultValue.DefaultValues.Add("InitSatStorage", 0.0);
            // All three InitSat fields start at the double 0.0, and Width does too. IncludeNo and
            // CollectingNo are ints.
            tableDefaultValue.DefaultValues.Add("InitSatSurface", 0.0);
            
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_LIDcontrol", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("LIDTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("DrainCapacityTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("SFlowCalculationNo", 1);
            tableDefaultValue.DefaultValues.Add("Height", 0.0);
            tableDefaultValue.DefaultValues.Add("Slope", 1.0);
            tableDefaultValue.DefaultValues.Add("VegFrac", 1.0);
            tableDefaultValue.DefaultValues.Add("Xslope", 5.0);
            // Xslope 5.0 and Rough 10.0 are doubles. Rough also exists under msm_Link with the
            // value 0.0005, and the two are independent because they sit in different tables.
            tableDefaultValue.DefaultValues.Add("Rough", 10.0);

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_LTSJobStart", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("ConditionNo", 1);
            tableDefaultValue.DefaultValues.Add("LocationNo", 1);
            // StartTime here and StopTime in msm_LTSJobStop are both the double 10.0; ConditionNo
            // and LocationNo are ints.
            tableDefaultValue.DefaultValues.Add("StartTime", 10.0);

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_LTSJobStop", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("StopValue", 0.1);
            tableDefaultValue.DefaultValues.Add("StopTime", 10.0);
            
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_LTSInit", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("InitFrom", 0.0);
            tableDefaultValue.DefaultValues.Add("InitTo", 0.0);

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_LTSResultLocal", tableDefaultValue);
            // All five entries of this table are ints, with EventLimit 100 and SaveNo 5, so they
            // are read through GetDefaultValueInt.
            tableDefaultValue.DefaultValues.Add("EventLimit", 100);
            tableDefaultValue.DefaultValues.Add("SaveNo", 5);
            tableDefaultValue.DefaultValues.Add("ResultNo", 1);
            tableDefaultValue.DefaultValues.Add("ElementTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("StatLocationNo", 1);

            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("ms_DPSpecDay", tableDefaultValue);
            // This single-field table gives TypeNo the int 2.
            tableDefaultValue.DefaultValues.Add("TypeNo", 2);

            // msdmSchedule
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("ms_DPSchedule", tableDefaultValue);
            // DatesNo, DaysNo and MonthsNo default to the int 0. Each of the seven WeekDay, twelve
            // Month and thirty-one MonthDay fields defaults to the int 1.
            tableDefaultValue.DefaultValues.Add("DatesNo", 0);
            tableDefaultValue.DefaultValues.Add("DaysNo", 0);
            tableDefaultValue.DefaultValues.Add("MonthsNo", 0);
            tableDefaultValue.DefaultValues.Add("WeekDay1", 1);
            tableDefaultValue.DefaultValues.Add("WeekDay2", 1);
            tableDefaultValue.DefaultValues.Add("WeekDay3", 1);
            tableDefaultValue.DefaultValues.Add("WeekDay4", 1);
            tableDefaultValue.DefaultValues.Add("WeekDay5", 1);
            tableDefaultValue.DefaultValues.Add("WeekDay6", 1);
            tableDefaultValue.DefaultValues.Add("WeekDay7", 1);
            tableDefaultValue.DefaultValues.Add("Month1", 1);
            tableDefaultValue.DefaultValues.Add("Month2", 1);
            tableDefaultValue.DefaultValues.Add("Month3", 1);
            tableDefaultValue.DefaultValues.Add("Month4", 1);
            tableDefaultValue.DefaultValues.Add("Month5", 1);
            tableDefaultValue.DefaultValues.Add("Month6", 1);
            tableDefaultValue.DefaultValues.Add("Month7", 1);
            tableDefaultValue.DefaultValues.Add("Month8", 1);
            tableDefaultValue.DefaultValues.Add("Month9", 1);
            tableDefaultValue.DefaultValues.Add("Month10", 1);
            tableDefaultValue.DefaultValues.Add("Month11", 1);
            tableDefaultValue.DefaultValues.Add("Month12", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay1", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay2", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay3", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay4", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay5", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay6", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay7", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay8", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay9", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay10", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay11", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay12", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay13", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay14", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay15", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay16", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay17", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay18", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay19", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay20", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay21", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay22", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay23", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay24", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay25", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay26", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay27", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay28", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay29", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay30", 1);
            tableDefaultValue.DefaultValues.Add("MonthDay31", 1);

            // link
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_Link", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("TypeNo", 1);
            tableDefaultValue.DefaultValues.Add("FlowRegNo", 0);
            tableDefaultValue.DefaultValues.Add("Enabled", 1);
            tableDefaultValue.DefaultValues.Add("NonReturnNo", 0);
            // MaterialID is text, Manning, Rough, HWCoef and ManExp are doubles, and Slot is the
            // double 0.01 while Grid is the int 3. Each field therefore has to be read through the
            // getter that matches its literal.
            tableDefaultValue.DefaultValues.Add("MaterialID", "Concrete (Smooth)");
            tableDefaultValue.DefaultValues.Add("FricTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("Manning", 85.0);
            tableDefaultValue.DefaultValues.Add("Rough", 0.0005);
            tableDefaultValue.DefaultValues.Add("HWCoef", 140.0);
            tableDefaultValue.DefaultValues.Add("ManExp", 1.0);
            tableDefaultValue.DefaultValues.Add("RegulationTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("PMApprNo", 0);
            tableDefaultValue.DefaultValues.Add("SlotNo", 0);
            tableDefaultValue.DefaultValues.Add("Slot", 0.01);
            tableDefaultValue.DefaultValues.Add("GridNo", 0);
            // Grid is the int 3 even though GridNo next to it is the int 0. Each is a separate
            // field, and changing one does not change the other.
            tableDefaultValue.DefaultValues.Add("Grid", 3);
            tableDefaultValue.DefaultValues.Add("FricNo", 1);

            // orifice
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_Orifice", tableDefaultValue);
            // TypeNo is the int 3 here. The same field name carries different defaults in other
            // tables, such as 1 for msm_Link and 2 for msm_CurbInlet.
            tableDefaultValue.DefaultValues.Add("TypeNo", 3);
            tableDefaultValue.DefaultValues.Add("ControlTypeNo", 0);
            tableDefaultValue.DefaultValues.Add("FlapNo", 0);
            tableDefaultValue.DefaultValues.Add("DischargeCoeff", 1.0);

            // pump
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_Pump", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("CapTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("SpeedNo", 1);
            tableDefaultValue.DefaultValues.Add("RegNo", 0);
            tableDefaultValue.DefaultValues.Add("OffSet1", 0.0);
            tableDefaultValue.DefaultValues.Add("OffSet2", 0.0);
            tableDefaultValue.DefaultValues.Add("ControlTypeNo", 0);
            // AccTime and DecTime are doubles; CapTypeNo, SpeedNo, RegNo, ControlTypeNo and
            // Coupled2D are ints.
            tableDefaultValue.DefaultValues.Add("AccTime", 10.0);
            tableDefaultValue.DefaultValues.Add("DecTime", 10.0);
            tableDefaultValue.DefaultValues.Add("Coupled2D", 0);

            // valve
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_Valve", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("ControlTypeNo", 0);
            // Opening is the double 100.0; ControlTypeNo and FlapNo are ints.
            tableDefaultValue.DefaultValues.Add("Opening", 100.0);
            tableDefaultValue.DefaultValues.Add("FlapNo", 0);

            // weir
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_Weir", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("TypeNo", 1);
            tableDefaultValue.DefaultValues.Add("AngleNo", 1);
            // Coeff is the double 0.403. Every other field of this table is an int.
            tableDefaultValue.DefaultValues.Add("Coeff", 0.403);
            tableDefaultValue.DefaultValues.Add("ControlTypeNo", 0);
            tableDefaultValue.DefaultValues.Add("FlapNo", 0);
            tableDefaultValue.DefaultValues.Add("Coupled2D", 0);


            // rr catchment connection 
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_CatchCon", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("TypeNo", 1);
            tableDefaultValue.DefaultValues.Add("NetTypeNo", 1);

            // rr catchment
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_Catchment", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("GeomX", 0.0);
            tableDefaultValue.DefaultValues.Add("GeomY", 0.0);
            tableDefaultValue.DefaultValues.Add("AddFlowNo", 0);
            tableDefaultValue.DefaultValues.Add("HydrologicalModelNo", 0);
            tableDefaultValue.DefaultValues.Add("RdiiNo", 0);
            tableDefaultValue.DefaultValues.Add("RdiiArea", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelAImpArea", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelALocalNo", 1);
            tableDefaultValue.DefaultValues.Add("ModelAParAID", "-DEFAULT-");
            // ModelAConcTime is the int 7, while ConcTime under msm_HParA is the double 7.0.
            // GetDefaultValueInt reads the first and GetDefaultValueDouble reads the second.
            tableDefaultValue.DefaultValues.Add("ModelAConcTime", 7);
            tableDefaultValue.DefaultValues.Add("ModelAILoss", 0.0006);
            tableDefaultValue.DefaultValues.Add("ModelATACoeff", 0.33);
            tableDefaultValue.DefaultValues.Add("ModelARFactor", 0.9);
            tableDefaultValue.DefaultValues.Add("ModelACoeffNo", 0);
            tableDefaultValue.DefaultValues.Add("ModelBLength", 100.0);
            tableDefaultValue.DefaultValues.Add("ModelBLocalNo", 1);
            tableDefaultValue.DefaultValues.Add("ModelBParBID", "-DEFAULT-");
            tableDefaultValue.DefaultValues.Add("ModelBSlope", 10.0);
            tableDefaultValue.DefaultValues.Add("ModelBAIFlat", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelBAISteep", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelBAPSmall", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelBAPMedium", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelBAPLarge", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelBMISteep", 80.0);
            tableDefaultValue.DefaultValues.Add("ModelBMIFlat", 70.0);
            tableDefaultValue.DefaultValues.Add("ModelBMPSmall", 30.0);
            tableDefaultValue.DefaultValues.Add("ModelBMPMedium", 30.0);
            tableDefaultValue.DefaultValues.Add("ModelBMPLarge", 12.0);
            tableDefaultValue.DefaultValues.Add("ModelCSlope", 10.0);
            tableDefaultValue.DefaultValues.Add("ModelC1EffectiveArea", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelC1ILoss", 0.0006);
            tableDefaultValue.DefaultValues.Add("ModelC1RedFactor", 0.9);
            tableDefaultValue.DefaultValues.Add("ModelC1LagTime", 5.0);
            tableDefaultValue.DefaultValues.Add("ModelC1TimeConst", 0.2);
            tableDefaultValue.DefaultValues.Add("ModelC1LocalNo", 1);
            tableDefaultValue.DefaultValues.Add("ModelC1ParCID", "-DEFAULT-");
            tableDefaultValue.DefaultValues.Add("ModelC2ImperviousArea", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelC2ILoss", 0.0006);
            tableDefaultValue.DefaultValues.Add("ModelC2RedFactor", 0.9);
            tableDefaultValue.DefaultValues.Add("ModelC2LagTime", 5.0);
            tableDefaultValue.DefaultValues.Add("ModelC2TimeConst", 0.2);
            tableDefaultValue.DefaultValues.Add("ModelC2LocalNo", 1);
            tableDefaultValue.DefaultValues.Add("ModelC2ParCID", "-DEFAULT-");
            tableDefaultValue.DefaultValues.Add("AddFlow", 0.0);
            // The UHM fields mix types: ModelUHMMethodNo, ModelUHMLossModelNo,
            // ModelUHMLagTimeMethodNo, ModelUHMAMC and ModelUHMLagCurveNum are ints, and the rest
            // of the UHM fields are doubles.
            tableDefaultValue.DefaultValues.Add("ModelUHMAreaFactor", 1.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMMethodNo", 1);
            tableDefaultValue.DefaultValues.Add("ModelUHMLossModelNo", 1);
            tableDefaultValue.DefaultValues.Add("ModelUHMLagTimeMethodNo", 1);
            tableDefaultValue.DefaultValues.Add("ModelUHMLagTime", 2.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMCp", 0.85);
            tableDefaultValue.DefaultValues.Add("ModelUHMSuhSlope", 1.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMRunoffCoeff", 0.75);
            tableDefaultValue.DefaultValues.Add("ModelUHMCurveNum", 75.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMInitLoss", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMConstLoss", 0.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMAMC", 2);
            // ModelUHMLagCurveNum is the int 75, while ModelUHMCurveNum just above is the double
            // 75.0.
            tableDefaultValue.DefaultValues.Add("ModelUHMLagCurveNum", 75);
            tableDefaultValue.DefaultValues.Add("ModelUHMStreamSlope", 1.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMBasFactor", 1.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMSuhLc", 50.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMSuhL", 100.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMSuhCt", 2.5);
            tableDefaultValue.DefaultValues.Add("ModelUHMSlope", 5.0);
            tableDefaultValue.DefaultValues.Add("ModelUHMHydraulicLength", 1.0);

            // Tunnel Shape
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("ms_Tab", tableDefaultValue);
            // The enum member is cast to int before boxing, so the stored object is a plain int.
            // GetDefaultValueInt returns it, and GetDefaultValueDouble would throw.
            tableDefaultValue.DefaultValues.Add("TypeNo", (int)TabulatedProfileUsageType.TunnelShape);

            // RTCSensor
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_RTCSensor", tableDefaultValue);
            // TypeNo is stored as an int taken from the enum, and Chainage is the double 0.0.
            tableDefaultValue.DefaultValues.Add("TypeNo", (int)RMLocationTypeNo.AssetLevelSensor);
            tableDefaultValue.DefaultValues.Add("Chainage", 0.0);

            // RTCStructure
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_RTC", tableDefaultValue);
            // StructureTypeNo is the only entry of this table and is stored as an int taken from
            // the enum member.
            tableDefaultValue.DefaultValues.Add("StructureTypeNo", (int)RTCStructureType.RTCStructureType_Virtual);

            // Loadpoint
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_LoadPoint", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("GeomX", 0.0);
            tableDefaultValue.DefaultValues.Add("GeomY", 0.0);
            tableDefaultValue.DefaultValues.Add("LoadCategoryNo", 1);
            // LoadFlow is written as 1.00 and boxed as a double like any literal with a decimal
            // point; the trailing zero changes nothing. LoadConnectionTypeNo below is stored as an
            // int taken from the enum.
            tableDefaultValue.DefaultValues.Add("LoadFlow", 1.00);
            tableDefaultValue.DefaultValues.Add("LoadUnits", 10.0);
            tableDefaultValue.DefaultValues.Add("LoadConnectionTypeNo", (int) LoadConnectionType.ToNode);

            // RR Project
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_RRProject", tableDefaultValue);
            // ScenarioID is a string; ActiveProject and the three enum-based fields are ints.
            tableDefaultValue.DefaultValues.Add("ScenarioID", "Base");
            tableDefaultValue.DefaultValues.Add("ActiveProject", 0);
            tableDefaultValue.DefaultValues.Add("SRQComputationNo", (int)RRTimeSeriesType.SpecifiedDatastream);
            tableDefaultValue.DefaultValues.Add("ADPRunoffFileNo", (int)RRFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("RDIHotstartNo", (int)RRFileUsageType.None);
            // DateTime values are boxed as built, so only GetDefaultValueDateTime can read them.
            // ComputationEnd is exactly one day after ComputationBegin.
            tableDefaultValue.DefaultValues.Add("ComputationBegin", new DateTime(2015, 1, 1));
            tableDefaultValue.DefaultValues.Add("ComputationEnd", new DateTime(2015, 1, 2));
            // TADt, KWDt, UHMDt and the other second-based steps are ints, while RDIIDtSRCHour is
            // the double 4.0, so these time steps are not all read through one getter.
            tableDefaultValue.DefaultValues.Add("TADt", 60);
            tableDefaultValue.DefaultValues.Add("KWDt", 60);
            tableDefaultValue.DefaultValues.Add("UHMDt", 60);
            tableDefaultValue.DefaultValues.Add("RDIIDtFRCSec", 60);
            tableDefaultValue.DefaultValues.Add("RDIIDtSRCHour", 4.0);
            tableDefaultValue.DefaultValues.Add("DtWetPeriodSec", 60);
            tableDefaultValue.DefaultValues.Add("DtDryPeriodSec", 300);
            tableDefaultValue.DefaultValues.Add("RROutputNo", 1);
            tableDefaultValue.DefaultValues.Add("DtFixedSec", 10);

            // RSProject
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_RS", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("ApplyNo", 0);
            tableDefaultValue.DefaultValues.Add("ApplyQuantityNo", 0);
            tableDefaultValue.DefaultValues.Add("SimPeriodNo", 1);
            tableDefaultValue.DefaultValues.Add("SaveHr", 0);
            tableDefaultValue.DefaultValues.Add("SaveMin", 1);
            tableDefaultValue.DefaultValues.Add("SaveSec", 0);
            // BeginTime and EndTime span one day like the computation period of msm_RRProject, but
            // they are separate entries under different field names.
            tableDefaultValue.DefaultValues.Add("BeginTime", new DateTime(2015, 1, 1));
            tableDefaultValue.DefaultValues.Add("EndTime", new DateTime(2015, 1, 2));

            // bboundary
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_BBoundary", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("ApplyBoundaryNo", 1);
            tableDefaultValue.DefaultValues.Add("TypeNo", 1); // using 1-QConstant as default
            tableDefaultValue.DefaultValues.Add("ConnectionTypeNo", 1);
            // Fraction is the double 1.0; every other field in this table is an int.
            tableDefaultValue.DefaultValues.Add("Fraction", 1.0);
            tableDefaultValue.DefaultValues.Add("VariationNo", 1);
            tableDefaultValue.DefaultValues.Add("StartupNo", 0);
            tableDefaultValue.DefaultValues.Add("ValidityIntervalNo", 0);
            tableDefaultValue.DefaultValues.Add("SourceLocationNo", 0);
            tableDefaultValue.DefaultValues.Add("LoadCategoryNo", 1);
            tableDefaultValue.DefaultValues.Add("LoadMethodNo", 1);

            // WQBoundaryProperties
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_WQBoundaryProperties", tableDefaultValue);
            // This table repeats VariationNo 1 and Fraction 1.0 from msm_BBoundary as separate
            // entries, so each table keeps its own value.
            tableDefaultValue.DefaultValues.Add("VariationNo", 1);
            tableDefaultValue.DefaultValues.Add("Fraction", 1.0);

            // HD project
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_HDProject", tableDefaultValue);
            // msm_HDProject repeats ScenarioID, ActiveProject, ComputationBegin, ComputationEnd
            // and DtFixedSec from msm_RRProject with the same values. They are separate entries,
            // so editing one table leaves the other unchanged.
            tableDefaultValue.DefaultValues.Add("ScenarioID", "Base");
            tableDefaultValue.DefaultValues.Add("ActiveProject", 0);
            tableDefaultValue.DefaultValues.Add("CRFFileNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("RTCComputationNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("LTSNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("ELComputationNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("GenerateJobListNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("ADComputationNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("WQComputationNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("STComputationNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("GradedSedimentNo", (int)HDFileUsageType.None);
            // The enum-based entries in this block are all cast to int, so they are read through
            // GetDefaultValueInt.
            tableDefaultValue.DefaultValues.Add("ELIntegrationNo", (int)ELIntegrationType.Standard);
            tableDefaultValue.DefaultValues.Add("ComputationBegin", new DateTime(2015, 1, 1));
            tableDefaultValue.DefaultValues.Add("ComputationEnd", new DateTime(2015, 1, 2));
            tableDefaultValue.DefaultValues.Add("TimeStepType", (int)HDTimeStepType.Fixed);
            tableDefaultValue.DefaultValues.Add("DtFixedSec", 10);
            tableDefaultValue.DefaultValues.Add("DtMinSec", 10);
            tableDefaultValue.DefaultValues.Add("DtMaxSec", 60);
            // DtIncreaseFactor is the only double in this table. DtFixedSec, DtMinSec and DtMaxSec
            // are ints, and the computation period is two DateTime entries.
            tableDefaultValue.DefaultValues.Add("DtIncreaseFactor", 1.3);
            tableDefaultValue.DefaultValues.Add("ADPNetworkFileNo", (int)ADPFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("HDHotStartNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("ADHotStartNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("HDOutputNo", (int)HDResultOutputType.EveryNsec);
            tableDefaultValue.DefaultValues.Add("UserOutputNo", (int)HDFileUsageType.None);
            tableDefaultValue.DefaultValues.Add("DtSaveHour", 0);
            tableDefaultValue.DefaultValues.Add("DtSaveMin", 1);
            tableDefaultValue.DefaultValues.Add("DtSaveSec", 0);

            // DataPattern
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("ms_DPPattern", tableDefaultValue);
            // DeltaT is the int 60, while DPValue in ms_DPPatternD is the double 0.0.
            tableDefaultValue.DefaultValues.Add("DeltaT", 60);

            // DataPatternData
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("ms_DPPatternD", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("DPValue", 0.0);

            // HparA
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_HParA", tableDefaultValue);
            // RedFactor, InitLoss, ConcTime and TACoeff are doubles, and TAMethodNo is an int.
            tableDefaultValue.DefaultValues.Add("RedFactor",0.9);
            tableDefaultValue.DefaultValues.Add("InitLoss", 0.0006);
            tableDefaultValue.DefaultValues.Add("ConcTime", 7.0);
            tableDefaultValue.DefaultValues.Add("TACoeff", 1.0);
            tableDefaultValue.DefaultValues.Add("TAMethodNo", 1);

            // HparB
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_HParB", tableDefaultValue);
            // Every field of msm_HParB is a double, written with decimal literals even for very
            // small values. All of them are read through GetDefaultValueDouble.
            tableDefaultValue.DefaultValues.Add("WetSteep", 0.00005);
            tableDefaultValue.DefaultValues.Add("WetFlat", 0.00005);
            tableDefaultValue.DefaultValues.Add("WetSmall", 0.00005);
            tableDefaultValue.DefaultValues.Add("WetMedium", 0.00005);
            tableDefaultValue.DefaultValues.Add("WetLarge", 0.00005);
            tableDefaultValue.DefaultValues.Add("StorageFlat", 0.0006);
            tableDefaultValue.DefaultValues.Add("StorageSmall", 0.001);
            tableDefaultValue.DefaultValues.Add("StorageMedium", 0.001);
            tableDefaultValue.DefaultValues.Add("StorageLarge", 0.002);
            tableDefaultValue.DefaultValues.Add("InfMaxSmall", 0.000001);
            tableDefaultValue.DefaultValues.Add("InfMaxMedium", 0.00001);
            tableDefaultValue.DefaultValues.Add("InfMaxLarge", 0.00002);
            tableDefaultValue.DefaultValues.Add("InfMinSmall", 0.0000005);
            tableDefaultValue.DefaultValues.Add("InfMinMedium", 0.000001);
            tableDefaultValue.DefaultValues.Add("InfMinLarge", 0.000005);
            tableDefaultValue.DefaultValues.Add("InfExpWetSmall", 0.0015);
            tableDefaultValue.DefaultValues.Add("InfExpWetMedium", 0.0015);
            tableDefaultValue.DefaultValues.Add("InfExpWetLarge", 0.0015);
            tableDefaultValue.DefaultValues.Add("InfExpDrySmall", 0.000005);
            tableDefaultValue.DefaultValues.Add("InfExpDryMedium", 0.00001);
            tableDefaultValue.DefaultValues.Add("InfExpDryLarge", 0.00005);
            tableDefaultValue.DefaultValues.Add("ManningSteep", 80.0);
            tableDefaultValue.DefaultValues.Add("ManningFlat", 70.0);
            tableDefaultValue.DefaultValues.Add("ManningSmall", 30.0);
            tableDefaultValue.DefaultValues.Add("ManningMedium", 30.0);
            tableDefaultValue.DefaultValues.Add("ManningLarge", 12.0);

            // HparC
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_HParC", tableDefaultValue);
            // InfiltrNo is the only int here; Rfactor, Iloss, Lagtime, Ctime and the capacity and
            // conductivity fields are doubles.
            tableDefaultValue.DefaultValues.Add("Rfactor", 0.9);
            tableDefaultValue.DefaultValues.Add("Iloss", 0.00005);
            tableDefaultValue.DefaultValues.Add("Lagtime", 5.0);
            tableDefaultValue.DefaultValues.Add("Ctime", 0.2);
            tableDefaultValue.DefaultValues.Add("InfiltrNo", 0);
            tableDefaultValue.DefaultValues.Add("MaxCap", 2.0);
            tableDefaultValue.DefaultValues.Add("MinCap", 0.5);
            tableDefaultValue.DefaultValues.Add("WetCond", 3.0);
            tableDefaultValue.DefaultValues.Add("DryCond", 0.1);

            // ADC ini
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_ADComponentIni", tableDefaultValue);
            // msm_ADComponentIni and msm_ADDispersionLocal each hold one field, ConnectionTypeNo,
            // set to the int 1.
            tableDefaultValue.DefaultValues.Add("ConnectionTypeNo", 1);

            // ADC dispersion
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_ADDispersionLocal", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("ConnectionTypeNo", 1);

            // MSND calculated
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("ms_CRS", tableDefaultValue);
            // AllowRecalculation is the int 1, and TypeNo is stored as an int taken from the enum.
            tableDefaultValue.DefaultValues.Add("AllowRecalculation", 1);
            tableDefaultValue.DefaultValues.Add("TypeNo", (int)CrossSectionUsageType.OpenChannel);

            // cross section defining points
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("ms_CRSD", tableDefaultValue );
            tableDefaultValue.DefaultValues.Add("HX", 0.0);
            tableDefaultValue.DefaultValues.Add("WZ", 0.0);
            // MarksValue is stored as an int cast from the enum member; HX and WZ are doubles.
            tableDefaultValue.DefaultValues.Add("MarksValue", (int)MouseFileMarksValue.MouseFileMarksValue_Comma );

            // MSND processed calculated
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("ms_ProcessedCRSD", tableDefaultValue);
            // All six fields of ms_ProcessedCRSD start at the double 0.0.
            tableDefaultValue.DefaultValues.Add("Level", 0.0);
            tableDefaultValue.DefaultValues.Add("FlowArea", 0.0);
            tableDefaultValue.DefaultValues.Add("Radii", 0.0);
            tableDefaultValue.DefaultValues.Add("StorageWidth", 0.0);
            tableDefaultValue.DefaultValues.Add("AdditionalSurfaceArea", 0.0);
            tableDefaultValue.DefaultValues.Add("ResistanceFactor", 0.0);

            // Summary HTML
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("msm_HtmlSummary", tableDefaultValue );
            // All ten summary and selection switches in this table start at the int 0.
            tableDefaultValue.DefaultValues.Add("SummaryNodeNo", 0 );
            tableDefaultValue.DefaultValues.Add("SummaryWeirNo", 0 );
            tableDefaultValue.DefaultValues.Add("SummaryPumpNo", 0 );
            tableDefaultValue.DefaultValues.Add("SummaryLinkNo", 0 );
            tableDefaultValue.DefaultValues.Add("SummaryLinkLevelNo", 0 );
            tableDefaultValue.DefaultValues.Add("SummaryLinkDischargeNo", 0 );
            tableDefaultValue.DefaultValues.Add("SummaryLinkVelocityNo", 0 );
            tableDefaultValue.DefaultValues.Add("SummaryLinkInputNo", 0 );
            tableDefaultValue.DefaultValues.Add("NodeSelectionNo", 0 );
            tableDefaultValue.DefaultValues.Add("LinkSelectionNo", 0 );


            // WATER DISTRIBUTION
            // Junction
            tableDefaultValue = new TableDefaultValue();
            // The water distribution tables use their own keys, so msm_Pump and mw_Pump, or
            // msm_Valve and mw_Valve, are distinct entries with different fields, and callers must
            // pass the exact table name.
            _tableDefaultValueDictionary.Add("mw_Junction", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("TypeNo", 0);

            // Pipe
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("mw_Pipe", tableDefaultValue);
            // Coeff1 to Coeff4, Bulk_Coeff and Wall_Coeff are doubles; StatusNo and UserLno are
            // ints.
            tableDefaultValue.DefaultValues.Add("Coeff1", 1.0);
            tableDefaultValue.DefaultValues.Add("Coeff2", 1.0);
            tableDefaultValue.DefaultValues.Add("Coeff3", 0.0);
            tableDefaultValue.DefaultValues.Add("Coeff4", 0.0);
            tableDefaultValue.DefaultValues.Add("StatusNo", 1);
            tableDefaultValue.DefaultValues.Add("UserLno", 0);
            tableDefaultValue.DefaultValues.Add("Bulk_Coeff", 0.0);
            tableDefaultValue.DefaultValues.Add("Wall_Coeff", 0.0);

            // Control
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("mw_Control", tableDefaultValue);
            // All five fields of mw_Control are ints set to 1.
            tableDefaultValue.DefaultValues.Add("ClockTimeUnitsNo", 1);
            tableDefaultValue.DefaultValues.Add("ConditionNo", 1);
            tableDefaultValue.DefaultValues.Add("LinkTypeNo", 1);
            tableDefaultValue.DefaultValues.Add("SettingNo", 1);
            tableDefaultValue.DefaultValues.Add("TimeUnitsNo", 1);

            // Tank
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("mw_Tank", tableDefaultValue);
            // ReactionCoefficient is the only double in mw_Tank; the other three fields are ints.
            tableDefaultValue.DefaultValues.Add("ReactionCoefficient", 0.0);
            tableDefaultValue.DefaultValues.Add("MixModelNo", 0);
            tableDefaultValue.DefaultValues.Add("TypeNo", 0);
            tableDefaultValue.DefaultValues.Add("HGLTypeNo", 1);

            // Pump
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("mw_Pump", tableDefaultValue);
            tableDefaultValue.DefaultValues.Add("TypeNo", 1);
            tableDefaultValue.DefaultValues.Add("StatusNo", 0);
            tableDefaultValue.DefaultValues.Add("VSD_TypeNo", 0);
            tableDefaultValue.DefaultValues.Add("Enabled", 1);

            // Valve
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("mw_Valve", tableDefaultValue);
            // TypeNo is the int 2 here but the int 1 under mw_Pump; StatusNo 0 and Enabled 1 match
            // between the two tables.
            tableDefaultValue.DefaultValues.Add("TypeNo", 2);
            tableDefaultValue.DefaultValues.Add("StatusNo", 0);
            tableDefaultValue.DefaultValues.Add("Enabled", 1);

            //dm demand allocation
            tableDefaultValue = new TableDefaultValue();
            _tableDefaultValueDictionary.Add("mw_DemAlloc", tableDefaultValue);
            // Last table registered. Adding a new table means following the same pattern of
            // create, register and fill, with a table name not used above.
            tableDefaultValue.DefaultValues.Add("ConnectionTypeNo", 1);
        }

        /// <summary>
        /// Gets a value for the specified table name and field name.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static int? GetDefaultValueInt(string tableName, string fieldName)
        {
            // An override takes precedence. Once one exists for this table and field, the built-in
            // dictionary is not consulted, even if the text cannot be parsed.
            object defaultValue = GetUserDefinedDefaultValue(tableName, fieldName);
            if (defaultValue != null)
            {
                int number;
                // The override is cast to string, so the tree must hold text. NumberStyles.Integer
                // allows surrounding spaces and a leading sign but no decimal point or group
                // separator: " -5 " gives -5, while "1.0" or "1,000" fails.
                if (Int32.TryParse((string)defaultValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out number))
                {
                    return number;
                }
                // An override that does not parse yields null rather than the built-in default, so
                // the caller cannot tell it apart from a field with no default at all.
                return null;
            }

            TableDefaultValue tableDefaultValue;
            // TryGetValue leaves tableDefaultValue null for an unknown table name. A null
            // tableName makes it throw ArgumentNullException instead.
            _tableDefaultValueDictionary.TryGetValue(tableName, out tableDefaultValue);
            if (tableDefaultValue != null)
            {
                object defaultValueObject;
                tableDefaultValue.DefaultValues.TryGetValue(fieldName, out defaultValueObject);
                // An unknown field name leaves the out value null, which leads to the null result
                // below.
                if (defaultValueObject != null)
                {
                    // Unboxing requires the stored object to be an int. For a field registered
                    // with a decimal literal, such as GeomX, this throws InvalidCastException
                    // instead of converting.
                    return (int)defaultValueObject;
                }
            }
            // Reached for an unknown table or field. Null here means no default exists, not a
            // default of zero.
            return null;
        }

        /// <summary>
        /// Gets a value for the specified table name and field name.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static double? GetDefaultValueDouble(string tableName, string fieldName)
        {
            // An override takes precedence, exactly as in GetDefaultValueInt; an unparsable
            // override returns null without reaching the built-in value.
            object defaultValue = GetUserDefinedDefaultValue(tableName, fieldName);
            if (defaultValue != null)
            {
                double number;
                // NumberStyles.Float accepts a sign, decimal point, exponent and surrounding
                // spaces but no group separators. The decimal separator comes from CurrentCulture,
                // so "0.98" parses to 0.98 under a culture that uses a period, while a culture
                // that uses a comma needs "0,98".
                if (Double.TryParse((string)defaultValue, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    return number;
                }
                // A parse failure gives null, and the built-in value for the same field is not
                // returned in its place.
                return null;
            }

            TableDefaultValue tableDefaultValue;
            _tableDefaultValueDictionary.TryGetValue(tableName, out tableDefaultValue);
            if (tableDefaultValue != null)
            {
                object defaultValueObject;
                tableDefaultValue.DefaultValues.TryGetValue(fieldName, out defaultValueObject);
                if (defaultValueObject != null)
                {
                    // Works only for fields registered with a decimal literal. TypeNo under
                    // msm_Node, stored as the int 1, throws InvalidCastException here instead of
                    // yielding 1.0.
                    return (double)defaultValueObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a value for the specified table name and field name.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static DateTime? GetDefaultValueDateTime(string tableName, string fieldName)
        {
            // Same override-first order as the numeric getters; the override must be text, since
            // it is cast to string before parsing.
            object defaultValue = GetUserDefinedDefaultValue(tableName, fieldName);
            if (defaultValue != null)
            {
                // The text is parsed with CurrentCulture, so the order of day and month in numeric
                // text depends on the culture in effect when this getter runs.
                DateTime dateTime;
                // Text without an offset comes back as written, with Kind Unspecified like the
                // built-in defaults.
                if (DateTime.TryParse((string)defaultValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime))
                {
                    return dateTime;
                }
                // A parse failure gives null rather than the built-in DateTime.
                return null;
            }

            TableDefaultValue tableDefaultValue;
            _tableDefaultValueDictionary.TryGetValue(tableName, out tableDefaultValue);
            if (tableDefaultValue != null)
            {
                object defaultValueObject;
                // Only msm_RRProject, msm_RS and msm_HDProject hold DateTime entries, two each;
                // for any other field the cast below throws InvalidCastException.
                tableDefaultValue.DefaultValues.TryGetValue(fieldName, out defaultValueObject);
                if (defaultValueObject != null)
                {
                    // Only the entries built with new DateTime(...) can be read here. Their Kind
                    // is Unspecified.
                    return (DateTime)defaultValueObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a value for the specified table name and field name.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static string GetDefaultValueString(string tableName, string fieldName)
        {
            // Unlike the other getters, the override is returned as text without any parsing, so
            // whatever string the tree holds comes back unchanged.
            object defaultValue = GetUserDefinedDefaultValue(tableName, fieldName);
            if (defaultValue != null)
            {
                return (string)defaultValue;
            }

            TableDefaultValue tableDefaultValue;
            _tableDefaultValueDictionary.TryGetValue(tableName, out tableDefaultValue);
            if (tableDefaultValue != null)
            {
                object defaultValueObject;
                tableDefaultValue.DefaultValues.TryGetValue(fieldName, out defaultValueObject);
                if (defaultValueObject != null)
                {
                    // Only fields registered with string literals, such as MaterialID or
                    // ScenarioID, can be read here. Int, double or DateTime entries make this cast
                    // throw InvalidCastException.
                    return (string)defaultValueObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches every table node whose name matches and, inside each one, its field nodes in
        /// order, returning the first field with a matching name; later duplicates are never
        /// reached. The == comparison is ordinal and case-sensitive, like the dictionary lookup. A
        /// missing root, no match, and a matched node whose DefaultValue is null all return null,
        /// and the getters treat all three the same way by falling back to the built-in table.
        /// </summary>
        private static object GetUserDefinedDefaultValue(string tableName, string fieldName)
        {
            if (DefaultValueRootNode != null)
            {
                // This is a linear scan of all table nodes on every call, and it runs before every
                // built-in lookup.
                foreach (DefaultValueTableNode tableNode in DefaultValueRootNode)
                {
                    if (tableNode.TableName == tableName)
                    {
                        foreach (DefaultValueFieldNode fieldNode in tableNode)
                        {
                            if (fieldNode.FieldName == fieldName)
                            {
                                // Returned as object. Every caller casts it to string, so a node
                                // that holds any other type makes the getter throw
                                // InvalidCastException.
                                return fieldNode.DefaultValue;
                            }
                        }
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// Sets user-defined default value. These values will take first precedence in getting an object's default values.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="defaultValue"></param>
        public static void SetUserDefinedDefaultValue(string tableName, string fieldName, string defaultValue)
        {
            // When no root node is assigned, the value is dropped without error, and later getters
            // keep returning the built-in defaults.
            if (DefaultValueRootNode != null)
            {
                // The value is stored as unparsed text. Each typed getter parses it on every read
                // with the culture current at that moment, so a number saved under one culture may
                // fail to parse under another and then come back as null.
                DefaultValueRootNode.AddDefaultValue(tableName, fieldName, defaultValue);
            }
        }

    }
}
