/*
 * Adds no members of its own to the msm_Option contract; the empty region leaves only the fixed
 * contract name and the inheritance from mu_Base.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_Option",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_Option : mu_Base
    {
        #region PropertyMethodsAndData
        #endregion
    }
}
