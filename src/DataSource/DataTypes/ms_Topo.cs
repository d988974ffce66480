using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
  /// <summary>Definition of water levels for profiles 
  /// TOPO – topographical levels for streets (MIKE URBAN DataModule Reference Manual Ver. 22.3.0 p 212)</summary>
  [DataContract(Name = "ms_Topo", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
  public class ms_Topo : mu_Base
  {
  }
}
