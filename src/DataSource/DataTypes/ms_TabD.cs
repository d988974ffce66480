using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
  /// <summary>Definition of cross sectional shapes 
  /// for Closed Conduits (MIKE URBAN DataModule Reference Manual Ver. 22.3.0 p 91)</summary>
  [DataContract(Name = "ms_TabD", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
  public class ms_TabD : mu_Base
  {
    public const string TableName = "ms_TabD", TabIDKey = nameof(TabID), SqnKey = nameof(Sqn);
    /// <summary>Primary key, tabulated shape identifier</summary>
    [DataMember(EmitDefaultValue = false)]
    public string TabID { get; set; }

    /// <summary>Unique identifier. This is a serial number for the sequence of coordinate 
    /// corresponding to the same tabulated shape. The sequence number, Sqn, 
    /// must start at 1 (one) with increasing values with steps of 1 (one) corresponding to 
    /// a rotation in positive z-direction. The first coordinate (Value1, Value2) for a specific 
    /// tabulated shape must be (0,0).</summary>
    [DataMember(EmitDefaultValue = false)]
    public int? Sqn { get; set; }

    /// <summary>Z-coordinate in the upright Z-coordinate system at tabulated shape 
    /// (for closed conduits Z[m] must start at 0)</summary>
    [DataMember(EmitDefaultValue = false)]
    public double? Value1 { get; set; }

    /// <summary>Y-coordinate in the upright Z-coordinate system at tabulated shape (m) 
    /// (for closed conduits Y[m] must start and end at 0)</summary>
    [DataMember(EmitDefaultValue = false)]
    public double? Value2 { get; set; }

    /// <summary>Gate d-coordinate for profile (m)</summary>
    [DataMember(EmitDefaultValue = false)]
    public double? Value3 { get; set; }

    /// <summary>
    /// Optional date and time value. Like the other members, it is left out of the serialized data
    /// when null because EmitDefaultValue is false, so a reader sees a missing element rather than
    /// an explicit null and must treat the two the same way.
    /// </summary>
    [DataMember(EmitDefaultValue = false)]
    public DateTime? DateTime { get; set; }
  }
}
