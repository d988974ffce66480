using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
/// <summary>
/// Declares no members of its own; only what mu_Base contributes is serialized under this contract
/// name.
/// </summary>
[DataContract(Name = "mw_Project", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_Project : mu_Base
{
}
}
