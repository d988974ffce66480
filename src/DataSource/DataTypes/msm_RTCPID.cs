/*
 * Data contract with six nullable doubles: PFactor, ITime, DTime and three Alpha values. Each is
 * serialized only when set, and none is validated or combined in this class.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "msm_RTCPID", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_RTCPID : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public double? PFactor { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? ITime { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? DTime { get; set; }

        /// <summary>
        /// Alpha1 to Alpha3 are independent values, not an array, and each has its own element
        /// name.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? Alpha1 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Alpha2 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Alpha3 { get; set; }
    }
}
