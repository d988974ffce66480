/*
 * Data contract for a record that carries a SelectionID, apply and period numbers, a begin/end
 * time window and a save interval split into hours, minutes and seconds. Unset values are omitted
 * on output and stay null after deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "msm_RS", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_RS : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public string SelectionID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? ApplyNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? ApplyQuantityNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? SimPeriodNo { get; set; }

        /// <summary>
        /// BeginTime and EndTime are independent; the class does not check that BeginTime precedes
        /// EndTime.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? BeginTime { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// SaveHr, SaveMin and SaveSec are three separate integers with no carry between them. For
        /// example, a SaveMin of 90 stays 90 and is not turned into 1 hour 30 minutes.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? SaveHr { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? SaveMin { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? SaveSec { get; set; }
    }
}
