/*
 * Data contract for a record of integer codes plus a string StatLocation. Null members are omitted
 * when serialized.
 */
using System;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_LTSResultLocal")]

    public class msm_LTSResultLocal : mu_Base
    {
		[DataMember(EmitDefaultValue = false)]
		public int? ResultNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? ElementTypeNo { get; set; }

		/// <summary>
		/// StatLocationNo and StatLocation are separate members, one an integer and one a string.
		/// Nothing here keeps them consistent with each other.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? StatLocationNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public System.String StatLocation { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? SaveNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? EventLimit { get; set; }
    }
}
