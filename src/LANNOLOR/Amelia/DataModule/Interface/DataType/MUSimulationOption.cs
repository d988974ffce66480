namespace LANNOLOR.Amelia.DataModule.Interface.DataType
{
    /// <summary>
    /// The engines a simulation runs; the values are the RunEngineMode codes kept in
    /// m_Configuration (written by RunHD, RunRR and RunHDRR).
    /// </summary>
    public enum MUSimulationOption
    {
        HD = 1,
        RR = 2,
        HDRR = 3
    }
}
