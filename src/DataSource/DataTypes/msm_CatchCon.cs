/*
 * Stores one connection from a catchment identifier to node and link identifiers, with optional
 * fractions and chainages, serialized under the msm_CatchCon contract; null members are omitted,
 * and missing ones read back as null.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name="msm_CatchCon", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_CatchCon : mu_GeomBase
    {
       [DataMember(EmitDefaultValue = false)]
       public string CatchID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string NodeID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string LinkID { get; set; }
       /// <summary>
       /// RRFraction and PEFraction are plain doubles with no range check here, so any value is
       /// carried through exactly as given.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public double? RRFraction { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? PEFraction { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? StartChainage { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? EndChainage { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? TypeNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? NetTypeNo { get; set; }
    }
}
