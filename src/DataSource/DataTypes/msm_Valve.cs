/*
 * Serializable record extending mu_GeomBase with geometry-style values (InvertLevel, Diameter,
 * Area, Opening), from/to node IDs, a RatingCurveID, opening limits and network tags. Every member
 * is nullable and omitted from output when null. No member here derives or validates another.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "msm_Valve", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_Valve : mu_GeomBase
    {
        /// <summary>
        /// TableName and RatingCurveIDKey are constants and are not serialized. nameof keeps
        /// RatingCurveIDKey equal to the property name, so renaming RatingCurveID updates the key
        /// automatically.
        /// </summary>
        public const string TableName = "msm_Valve", RatingCurveIDKey = nameof(RatingCurveID);
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? InvertLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Diameter { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? ControlTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Area { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Opening { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string _FromNodeID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string _ToNodeID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? FlapNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string RatingCurveID { get; set; }

        /// <summary>
        /// MaxValveOpening, MinValveOpening and MaxValveSpeed are stored as given; nothing here
        /// checks that the minimum is below the maximum or that Opening lies between them.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? MaxValveOpening { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinValveOpening { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MaxValveSpeed { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? NetTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Element_S { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string AssetName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string DataSource { get; set; }
    }
}
