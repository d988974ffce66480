/*
 * Data contract for a row identified by ProfileID and Sqn that holds PatternID and ScheduleID
 * strings. The class does not check that these IDs point to existing records.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "ms_DPProfileD", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_DPProfileD: mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public string ProfileID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Sqn { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string PatternID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ScheduleID { get; set; }

    }
}
