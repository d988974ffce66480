namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string MStatusCode_Commercial {
            get {
                return ResourceManager.GetString("MStatusCode_Commercial", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Commercial_WW {
            get {
                return ResourceManager.GetString("MStatusCode_Commercial_WW", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Desalination {
            get {
                return ResourceManager.GetString("MStatusCode_Desalination", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Domestic_WW {
            get {
                return ResourceManager.GetString("MStatusCode_Domestic_WW", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Erroneous {
            get {
                return ResourceManager.GetString("MStatusCode_Erroneous", resourceCulture);
            }
        }
        
        internal static string MStatusCode_GIS {
            get {
                return ResourceManager.GetString("MStatusCode_GIS", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Groundwater {
            get {
                return ResourceManager.GetString("MStatusCode_Groundwater", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Imported {
            get {
                return ResourceManager.GetString("MStatusCode_Imported", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Industrial {
            get {
                return ResourceManager.GetString("MStatusCode_Industrial", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Industrial_WW {
            get {
                return ResourceManager.GetString("MStatusCode_Industrial_WW", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Infiltration {
            get {
                return ResourceManager.GetString("MStatusCode_Infiltration", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Inserted {
            get {
                return ResourceManager.GetString("MStatusCode_Inserted", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Interpolated {
            get {
                return ResourceManager.GetString("MStatusCode_Interpolated", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Leakage {
            get {
                return ResourceManager.GetString("MStatusCode_Leakage", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Metered {
            get {
                return ResourceManager.GetString("MStatusCode_Metered", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Modified {
            get {
                return ResourceManager.GetString("MStatusCode_Modified", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Need_Site_Inspection {
            get {
                return ResourceManager.GetString("MStatusCode_Need_Site_Inspection", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Other {
            get {
                return ResourceManager.GetString("MStatusCode_Other", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Overall {
            get {
                return ResourceManager.GetString("MStatusCode_Overall", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Overland_Flow {
            get {
                return ResourceManager.GetString("MStatusCode_Overland_Flow", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Public_WW {
            get {
                return ResourceManager.GetString("MStatusCode_Public_WW", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Recycled {
            get {
                return ResourceManager.GetString("MStatusCode_Recycled", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Residential {
            get {
                return ResourceManager.GetString("MStatusCode_Residential", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Rising_Main {
            get {
                return ResourceManager.GetString("MStatusCode_Rising_Main", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Storm_Water {
            get {
                return ResourceManager.GetString("MStatusCode_Storm_Water", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Supply {
            get {
                return ResourceManager.GetString("MStatusCode_Supply", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Surface {
            get {
                return ResourceManager.GetString("MStatusCode_Surface", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Unknown {
            get {
                return ResourceManager.GetString("MStatusCode_Unknown", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Verified {
            get {
                return ResourceManager.GetString("MStatusCode_Verified", resourceCulture);
            }
        }
        
        internal static string MStatusCode_WasteWater {
            get {
                return ResourceManager.GetString("MStatusCode_WasteWater", resourceCulture);
            }
        }
        
        internal static string msTopo_VarManNo0 {
            get {
                return ResourceManager.GetString("msTopo_VarManNo0", resourceCulture);
            }
        }
        
        internal static string msTopo_VarManNo1 {
            get {
                return ResourceManager.GetString("msTopo_VarManNo1", resourceCulture);
            }
        }
        
        internal static string MsTopoTableDescription {
            get {
                return ResourceManager.GetString("MsTopoTableDescription", resourceCulture);
            }
        }
        
        internal static string Must_Be_Bigger_Than {
            get {
                return ResourceManager.GetString("Must_Be_Bigger_Than", resourceCulture);
            }
        }
        
        internal static string Must_Be_Smaller_Than {
            get {
                return ResourceManager.GetString("Must_Be_Smaller_Than", resourceCulture);
            }
        }
        
        internal static string MuTable_ID_is_invalid {
            get {
                return ResourceManager.GetString("MuTable_ID_is_invalid", resourceCulture);
            }
        }
        
        internal static string MuTable_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MuTable_ID_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MuTable_Selection_ID_is_invalid {
            get {
                return ResourceManager.GetString("MuTable_Selection_ID_is_invalid", resourceCulture);
            }
        }
        
        internal static string MuTable_Selection_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MuTable_Selection_ID_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_DocTypeNo0 {
            get {
                return ResourceManager.GetString("mwaHydrant_DocTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_DocTypeNo1 {
            get {
                return ResourceManager.GetString("mwaHydrant_DocTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_DocTypeNo2 {
            get {
                return ResourceManager.GetString("mwaHydrant_DocTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantStateNo0 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantStateNo0", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantStateNo1 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantStateNo1", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantStateNo2 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantStateNo2", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantStateNo3 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantStateNo3", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantStateNo4 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantStateNo4", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantStateNo5 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantStateNo5", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantTypeNo0 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantTypeNo1 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantTypeNo2 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_HydrantTypeNo3 {
            get {
                return ResourceManager.GetString("mwaHydrant_HydrantTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_StructureNo1 {
            get {
                return ResourceManager.GetString("mwaHydrant_StructureNo1", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_StructureNo2 {
            get {
                return ResourceManager.GetString("mwaHydrant_StructureNo2", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_SurfaceTypeNo0 {
            get {
                return ResourceManager.GetString("mwaHydrant_SurfaceTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_SurfaceTypeNo1 {
            get {
                return ResourceManager.GetString("mwaHydrant_SurfaceTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_SurfaceTypeNo2 {
            get {
                return ResourceManager.GetString("mwaHydrant_SurfaceTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaHydrant_SurfaceTypeNo3 {
            get {
                return ResourceManager.GetString("mwaHydrant_SurfaceTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwAirChamber_TypeNo0 {
            get {
                return ResourceManager.GetString("mwAirChamber_TypeNo0", resourceCulture);
            }
        }
        
        internal static string mwAirChamber_TypeNo1 {
            get {
                return ResourceManager.GetString("mwAirChamber_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwAirChamber_TypeNo2 {
            get {
                return ResourceManager.GetString("mwAirChamber_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaLinkType_AliasNo1 {
            get {
                return ResourceManager.GetString("mwaLinkType_AliasNo1", resourceCulture);
            }
        }
        
        internal static string mwaLinkType_AliasNo2 {
            get {
                return ResourceManager.GetString("mwaLinkType_AliasNo2", resourceCulture);
            }
        }
        
        internal static string mwaLinkType_AliasNo3 {
            get {
                return ResourceManager.GetString("mwaLinkType_AliasNo3", resourceCulture);
            }
        }
        
        internal static string mwaLinkType_TypeNo1 {
            get {
                return ResourceManager.GetString("mwaLinkType_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaLinkType_TypeNo2 {
            get {
                return ResourceManager.GetString("mwaLinkType_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPipe_AssesmentTypeNo0 {
            get {
                return ResourceManager.GetString("mwaPipe_AssesmentTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaPipe_AssesmentTypeNo1 {
            get {
                return ResourceManager.GetString("mwaPipe_AssesmentTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaPipe_AssesmentTypeNo2 {
            get {
                return ResourceManager.GetString("mwaPipe_AssesmentTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPipe_AssesmentTypeNo3 {
            get {
                return ResourceManager.GetString("mwaPipe_AssesmentTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaPipe_DocTypeNo0 {
            get {
                return ResourceManager.GetString("mwaPipe_DocTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaPipe_DocTypeNo1 {
            get {
                return ResourceManager.GetString("mwaPipe_DocTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaPipe_DocTypeNo2 {
            get {
                return ResourceManager.GetString("mwaPipe_DocTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPipe_JointTypeNo0 {
            get {
                return ResourceManager.GetString("mwaPipe_JointTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaPipe_JointTypeNo1 {
            get {
                return ResourceManager.GetString("mwaPipe_JointTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaPipe_JointTypeNo2 {
            get {
                return ResourceManager.GetString("mwaPipe_JointTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPipe_JointTypeNo3 {
            get {
                return ResourceManager.GetString("mwaPipe_JointTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaPipe_JointTypeNo4 {
            get {
                return ResourceManager.GetString("mwaPipe_JointTypeNo4", resourceCulture);
            }
        }
        
        internal static string mwaPipe_JointTypeNo5 {
            get {
                return ResourceManager.GetString("mwaPipe_JointTypeNo5", resourceCulture);
            }
        }
        
        internal static string mwaPipe_JointTypeNo6 {
            get {
                return ResourceManager.GetString("mwaPipe_JointTypeNo6", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeStateNo0 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeStateNo0", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeStateNo1 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeStateNo1", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeStateNo2 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeStateNo2", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeStateNo3 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeStateNo3", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeStateNo4 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeStateNo4", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeStateNo5 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeStateNo5", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeTypeNo0 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeTypeNo1 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeTypeNo2 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPipe_PipeTypeNo3 {
            get {
                return ResourceManager.GetString("mwaPipe_PipeTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaPipe_StructureNo1 {
            get {
                return ResourceManager.GetString("mwaPipe_StructureNo1", resourceCulture);
            }
        }
        
        internal static string mwaPipe_StructureNo2 {
            get {
                return ResourceManager.GetString("mwaPipe_StructureNo2", resourceCulture);
            }
        }
        
        internal static string mwaPipe_SurfaceTypeNo0 {
            get {
                return ResourceManager.GetString("mwaPipe_SurfaceTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaPipe_SurfaceTypeNo1 {
            get {
                return ResourceManager.GetString("mwaPipe_SurfaceTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaPipe_SurfaceTypeNo2 {
            get {
                return ResourceManager.GetString("mwaPipe_SurfaceTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPipe_SurfaceTypeNo3 {
            get {
                return ResourceManager.GetString("mwaPipe_SurfaceTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaPump_DocTypeNo0 {
            get {
                return ResourceManager.GetString("mwaPump_DocTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaPump_DocTypeNo1 {
            get {
                return ResourceManager.GetString("mwaPump_DocTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaPump_DocTypeNo2 {
            get {
                return ResourceManager.GetString("mwaPump_DocTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpStateNo0 {
            get {
                return ResourceManager.GetString("mwaPump_PumpStateNo0", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpStateNo1 {
            get {
                return ResourceManager.GetString("mwaPump_PumpStateNo1", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpStateNo2 {
            get {
                return ResourceManager.GetString("mwaPump_PumpStateNo2", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpStateNo3 {
            get {
                return ResourceManager.GetString("mwaPump_PumpStateNo3", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpStateNo4 {
            get {
                return ResourceManager.GetString("mwaPump_PumpStateNo4", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpStateNo5 {
            get {
                return ResourceManager.GetString("mwaPump_PumpStateNo5", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpTypeNo0 {
            get {
                return ResourceManager.GetString("mwaPump_PumpTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpTypeNo1 {
            get {
                return ResourceManager.GetString("mwaPump_PumpTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpTypeNo2 {
            get {
                return ResourceManager.GetString("mwaPump_PumpTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpTypeNo3 {
            get {
                return ResourceManager.GetString("mwaPump_PumpTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpTypeNo4 {
            get {
                return ResourceManager.GetString("mwaPump_PumpTypeNo4", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpTypeNo5 {
            get {
                return ResourceManager.GetString("mwaPump_PumpTypeNo5", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpTypeNo6 {
            get {
                return ResourceManager.GetString("mwaPump_PumpTypeNo6", resourceCulture);
            }
        }
        
        internal static string mwaPump_PumpTypeNo7 {
            get {
                return ResourceManager.GetString("mwaPump_PumpTypeNo7", resourceCulture);
            }
        }
        
        internal static string mwaPump_StructureNo1 {
            get {
                return ResourceManager.GetString("mwaPump_StructureNo1", resourceCulture);
            }
        }
        
        internal static string mwaPump_StructureNo2 {
            get {
                return ResourceManager.GetString("mwaPump_StructureNo2", resourceCulture);
            }
        }
        
        internal static string mwaPump_SurfaceTypeNo0 {
            get {
                return ResourceManager.GetString("mwaPump_SurfaceTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaPump_SurfaceTypeNo1 {
            get {
                return ResourceManager.GetString("mwaPump_SurfaceTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaPump_SurfaceTypeNo2 {
            get {
                return ResourceManager.GetString("mwaPump_SurfaceTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaPump_SurfaceTypeNo3 {
            get {
                return ResourceManager.GetString("mwaPump_SurfaceTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_AssesmentTypeNo0 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_AssesmentTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_AssesmentTypeNo1 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_AssesmentTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_AssesmentTypeNo2 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_AssesmentTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_AssesmentTypeNo3 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_AssesmentTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_DocTypeNo0 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_DocTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_DocTypeNo1 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_DocTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_DocTypeNo2 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_DocTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_JointTypeNo0 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_JointTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_JointTypeNo1 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_JointTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_JointTypeNo2 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_JointTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_JointTypeNo3 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_JointTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeStateNo0 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeStateNo0", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeStateNo1 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeStateNo1", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeStateNo2 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeStateNo2", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeStateNo3 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeStateNo3", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeStateNo4 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeStateNo4", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeStateNo5 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeStateNo5", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeTypeNo0 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeTypeNo1 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeTypeNo2 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_PipeTypeNo3 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_PipeTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_StructureNo1 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_StructureNo1", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_StructureNo2 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_StructureNo2", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_SurfaceTypeNo0 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_SurfaceTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_SurfaceTypeNo1 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_SurfaceTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_SurfaceTypeNo2 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_SurfaceTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaSrvPipe_SurfaceTypeNo3 {
            get {
                return ResourceManager.GetString("mwaSrvPipe_SurfaceTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaTank_DocTypeNo0 {
            get {
                return ResourceManager.GetString("mwaTank_DocTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaTank_DocTypeNo1 {
            get {
                return ResourceManager.GetString("mwaTank_DocTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaTank_DocTypeNo2 {
            get {
                return ResourceManager.GetString("mwaTank_DocTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaTank_StructureNo1 {
            get {
                return ResourceManager.GetString("mwaTank_StructureNo1", resourceCulture);
            }
        }
        
        internal static string mwaTank_StructureNo2 {
            get {
                return ResourceManager.GetString("mwaTank_StructureNo2", resourceCulture);
            }
        }
        
        internal static string mwaValve_BypassValveNo0 {
            get {
                return ResourceManager.GetString("mwaValve_BypassValveNo0", resourceCulture);
            }
        }
        
        internal static string mwaValve_BypassValveNo1 {
            get {
                return ResourceManager.GetString("mwaValve_BypassValveNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_CurrentlyOpenNo0 {
            get {
                return ResourceManager.GetString("mwaValve_CurrentlyOpenNo0", resourceCulture);
            }
        }
        
        internal static string mwaValve_CurrentlyOpenNo1 {
            get {
                return ResourceManager.GetString("mwaValve_CurrentlyOpenNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_DocTypeNo0 {
            get {
                return ResourceManager.GetString("mwaValve_DocTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaValve_DocTypeNo1 {
            get {
                return ResourceManager.GetString("mwaValve_DocTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_DocTypeNo2 {
            get {
                return ResourceManager.GetString("mwaValve_DocTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaValve_MotorizedNo0 {
            get {
                return ResourceManager.GetString("mwaValve_MotorizedNo0", resourceCulture);
            }
        }
        
        internal static string mwaValve_MotorizedNo1 {
            get {
                return ResourceManager.GetString("mwaValve_MotorizedNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_NormallyOpenNo0 {
            get {
                return ResourceManager.GetString("mwaValve_NormallyOpenNo0", resourceCulture);
            }
        }
        
        internal static string mwaValve_NormallyOpenNo1 {
            get {
                return ResourceManager.GetString("mwaValve_NormallyOpenNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_StructureNo1 {
            get {
                return ResourceManager.GetString("mwaValve_StructureNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_StructureNo2 {
            get {
                return ResourceManager.GetString("mwaValve_StructureNo2", resourceCulture);
            }
        }
        
        internal static string mwaValve_SurfaceTypeNo0 {
            get {
                return ResourceManager.GetString("mwaValve_SurfaceTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaValve_SurfaceTypeNo1 {
            get {
                return ResourceManager.GetString("mwaValve_SurfaceTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_SurfaceTypeNo2 {
            get {
                return ResourceManager.GetString("mwaValve_SurfaceTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaValve_SurfaceTypeNo3 {
            get {
                return ResourceManager.GetString("mwaValve_SurfaceTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveStateNo0 {
            get {
                return ResourceManager.GetString("mwaValve_ValveStateNo0", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveStateNo1 {
            get {
                return ResourceManager.GetString("mwaValve_ValveStateNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveStateNo2 {
            get {
                return ResourceManager.GetString("mwaValve_ValveStateNo2", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveStateNo3 {
            get {
                return ResourceManager.GetString("mwaValve_ValveStateNo3", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveStateNo4 {
            get {
                return ResourceManager.GetString("mwaValve_ValveStateNo4", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveStateNo5 {
            get {
                return ResourceManager.GetString("mwaValve_ValveStateNo5", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveTypeNo0 {
            get {
                return ResourceManager.GetString("mwaValve_ValveTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveTypeNo1 {
            get {
                return ResourceManager.GetString("mwaValve_ValveTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveTypeNo2 {
            get {
                return ResourceManager.GetString("mwaValve_ValveTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveTypeNo3 {
            get {
                return ResourceManager.GetString("mwaValve_ValveTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveTypeNo4 {
            get {
                return ResourceManager.GetString("mwaValve_ValveTypeNo4", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveTypeNo5 {
            get {
                return ResourceManager.GetString("mwaValve_ValveTypeNo5", resourceCulture);
            }
        }
        
        internal static string mwaValve_ValveTypeNo6 {
            get {
                return ResourceManager.GetString("mwaValve_ValveTypeNo6", resourceCulture);
            }
        }
        
        internal static string mwaValve_YN0 {
            get {
                return ResourceManager.GetString("mwaValve_YN0", resourceCulture);
            }
        }
        
        internal static string mwaValve_YN1 {
            get {
                return ResourceManager.GetString("mwaValve_YN1", resourceCulture);
            }
        }
        
        internal static string mwControl_ClockTimeUnitsNo0 {
            get {
                return ResourceManager.GetString("mwControl_ClockTimeUnitsNo0", resourceCulture);
            }
        }
        
        internal static string mwControl_ClockTimeUnitsNo1 {
            get {
                return ResourceManager.GetString("mwControl_ClockTimeUnitsNo1", resourceCulture);
            }
        }
        
        internal static string mwControl_ConditionNo0 {
            get {
                return ResourceManager.GetString("mwControl_ConditionNo0", resourceCulture);
            }
        }
        
        internal static string mwControl_ConditionNo1 {
            get {
                return ResourceManager.GetString("mwControl_ConditionNo1", resourceCulture);
            }
        }
        
        internal static string mwControl_ConditionNo2 {
            get {
                return ResourceManager.GetString("mwControl_ConditionNo2", resourceCulture);
            }
        }
    }
}
