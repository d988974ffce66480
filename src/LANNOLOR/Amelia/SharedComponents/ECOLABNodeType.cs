namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// The kinds of items an ECO Lab template defines, which the model's ECO Lab tables refer to
    /// by name.
    /// </summary>
    public enum ECOLABNodeType
    {
        /// <summary>Constants (coefficients), referred to by msm_ECOLABCoeff.</summary>
        BL,
        /// <summary>State variables, referred to by msm_ECOLABComponent.</summary>
        Component,
        /// <summary>Forcings, referred to by msm_ECOLABForcing.</summary>
        Forcing
    }
}
