/*
 * Data contract for a row identified by PatternId and Sqn that pairs a nullable Time with a
 * DPValue number.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "ms_DPPatternD", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_DPPatternD: mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public string PatternId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Sqn { get; set; }

        /// <summary>
        /// A DateTime? is written whenever it has a value, even DateTime.MinValue; only null is
        /// skipped.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? Time { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? DPValue { get; set; }

    }
}
