/*
 * Serializable record extending mu_GeomBase that holds from/to node IDs, crest values, a
 * coefficient, type and flap numbers, QHID and WeirCrestID references, crest-level limits and
 * speeds, and network tags. All members are nullable with EmitDefaultValue = false, so only
 * assigned values are written. The class adds no logic, so any rule linking CrestLevel to its
 * limits, or TypeNo to the referenced IDs, lives in the code that consumes it.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "msm_Weir", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_Weir : mu_GeomBase
    {
        /// <summary>
        /// Both strings are constants outside the data contract. QHIDKey comes from nameof, so it
        /// follows any rename of QHID.
        /// </summary>
        public const string TableName = "msm_Weir", QHIDKey = nameof(QHID);
        [DataMember(EmitDefaultValue = false)]
        public string _FromNodeID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string _ToNodeID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Coeff { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? CrestLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? CrestWidth { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? FlapNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? AngleNo { get; set; }

        /// <summary>
        /// SHAPE_Length is a plain stored double; nothing in this class computes it from geometry.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? SHAPE_Length { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string QHID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string WeirCrestID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? ControlTypeNo { get; set; }

        /// <summary>
        /// MaxCrestLevel, MinCrestLevel and the two crest speeds are stored independently. A
        /// CrestLevel outside these limits is accepted unchanged.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? MaxCrestLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinCrestLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MaxCrestLevelIncreaseSpeed { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MaxCrestLevelDecreaseSpeed { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Coupled2D { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string DataSource { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string AssetName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Element_S { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? NetTypeNo { get; set; }
    }
}
