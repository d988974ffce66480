/*
 * Data contract for a record holding a whole-number DeltaT and a description. Both are omitted
 * from serialized output when null.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "ms_DPPattern")]

    public class ms_DPPattern : mu_Base
    {
		[DataMember(EmitDefaultValue = false)]
		public int? DeltaT { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }
    }
}
