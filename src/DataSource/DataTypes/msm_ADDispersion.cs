/*
 * Record derived from mu_Base carrying four nullable doubles: a factor, an exponent, and a minimum
 * and a maximum coefficient. A null one is left out when serialized.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "msm_ADDispersion", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_ADDispersion : mu_Base
    {

        [DataMember(EmitDefaultValue = false)]
        public double? DispFactor { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Exponent { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinDispCoef { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MaxDispCoef { get; set; }

    }
}
