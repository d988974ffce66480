using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
  /// <summary>Coordinates of Topographical DEF files 
  /// TOPOD (MIKE URBAN DataModule Reference Manual Ver. 22.3.0 p 214)</summary>
  [DataContract(Name = "ms_TopoD", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
  public class ms_TopoD : mu_Base
  {
    /// <summary>Primary key, topographical profile identifier</summary>
    [DataMember(EmitDefaultValue = false)]
    public string TopoId { get; set; }

    /// <summary>Unique identifier. This is a serial number for the sequence of coordinates 
    /// corresponding to the same profile. The sequence numbers, Sqn, must start at 1 
    /// with an increment of 1.</summary>
    [DataMember(EmitDefaultValue = false)]
    public int? Sqn { get; set; }

    /// <summary>The id of the first cross section</summary>
    [DataMember(EmitDefaultValue = false)]
    public string CrsID { get; set; }

    /// <summary>Cumulated X-coordinate, corresponding to a horizontal 
    /// projection length (m) If enabled, must start with a value of 0.</summary>
    [DataMember(EmitDefaultValue = false)]
    public double? Chainage { get; set; }

    /// <summary>Z-coordinate defining bed location in the 
    /// upright Z-coordinate system (m)</summary>
    [DataMember(EmitDefaultValue = false)]
    public double? BottomLevel { get; set; }

    /// <summary>Optional variable manning identification number</summary>
    [DataMember(EmitDefaultValue = false)]
    public int? VarManNo { get; set; }

    /// <summary>Manning number at Z(Top)</summary>
    [DataMember(EmitDefaultValue = false)]
    public double? ManningTop { get; set; }

    /// <summary>Manning number at bed</summary>
    [DataMember(EmitDefaultValue = false)]
    public double? ManningBottom { get; set; }

    /// <summary>Exponent used in variable Manning option</summary>
    [DataMember(EmitDefaultValue = false)]
    public double? ManningExp { get; set; }
  }
}
