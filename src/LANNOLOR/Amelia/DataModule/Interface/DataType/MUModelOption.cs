namespace LANNOLOR.Amelia.DataModule.Interface.DataType
{
    /// <summary>
    /// The model a database is worked on as. The files name the same model differently: the
    /// table container switches on MikeCore/MikeWD, the tables on MU/MW, the link tables on
    /// ModelSetup/WaterDistribution and the licence manager on CS_MIKE1D/WD_EPANET; those names
    /// are aliases of one value. Names that appear together as case labels of one switch are
    /// kept apart (CS_MIKE1D, CS_SWMM, WD_EPANET, MIKEURBAN; MU, MW, MU_WithMW; ModelSetup,
    /// WaterDistribution, None).
    /// </summary>
    public enum MUModelOption
    {
        // No engine chosen yet. It is the default value, so a new data source starts in it; the
        // licence manager handles it without asking for a licence and the table container has no
        // tables for it.
        MIKEURBAN = 0,

        // Collection-system model (msm_/ms_/m_ tables).
        CS_MIKE1D = 1,
        MikeCore = CS_MIKE1D,
        MU = CS_MIKE1D,
        ModelSetup = CS_MIKE1D,

        // Water-distribution model (mw_/m_ tables).
        WD_EPANET = 2,
        MikeWD = WD_EPANET,
        MW = WD_EPANET,
        WaterDistribution = WD_EPANET,

        // Collection system on the other engine; licensed on its own.
        CS_SWMM = 3,

        // Both models in one database.
        MU_WithMW = 4,

        // No model chosen.
        None = 5,

        // What the table container reports while it has no data source.
        InvalidModel = 6
    }
}
