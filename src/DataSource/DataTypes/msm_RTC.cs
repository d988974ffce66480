/*
 * Data contract for a record holding several structure ID strings next to an integer
 * StructureTypeNo and a description. Null members are omitted from serialized output.
 */
using System;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_RTC")]

    public class msm_RTC : mu_Base
    {
		/// <summary>
		/// Each structure kind has its own ID member, and all of them can be set at once. This
		/// class does not pick one based on StructureTypeNo.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.String PumpID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? StructureTypeNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public System.String WeirID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public System.String ValveID { get; set; }

		/// <summary>
		/// The property name, spelled as it is here, becomes the serialized member name. Renaming
		/// it would change the data contract.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.String OrifriceGateID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public System.String OrificeWeirID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public System.String Description { get; set; }
    }
}
