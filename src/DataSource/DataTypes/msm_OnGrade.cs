/*
 * Data contract that declares no members of its own. It carries only what mu_Base defines.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_OnGrade")]

    public class msm_OnGrade : mu_Base
    { 
    }
}
