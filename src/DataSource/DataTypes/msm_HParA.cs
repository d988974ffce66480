/*
 * Carries one parameter set with reduction, loss, time and curve values, serialized under the
 * msm_HParA contract with null members omitted, plus constants naming its table and its TACurveID
 * member.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "msm_HParA", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_HParA : mu_Base
    {
        /// <summary>
        /// TACurveIDKey is nameof(TACurveID), so it reads "TACurveID" and tracks any rename of that
        /// property.
        /// </summary>
        public const string TableName = "msm_HParA", TACurveIDKey = nameof(TACurveID);
        [DataMember(EmitDefaultValue = false)]
        public double? RedFactor { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InitLoss { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? ConcTime { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public int? TAMethodNo { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string TACurveID { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? TACoeff { get; set; }
    }
}
