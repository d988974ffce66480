/*
 * Data contract holding a TypeNo, a DPWeekDayNo and a DPDate. A null value is omitted from output,
 * while any assigned date or number, including 0, is written.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "ms_DPSpecDay", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_DPSpecDay : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? DPWeekDayNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime? DPDate { get; set; }
    }
}
