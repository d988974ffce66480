/*
 * Data contract that ties a ResultSelectionID to a QuantityID, both strings, with an integer
 * FeatureTypeNo. Null members are omitted when serialized.
 */
using System;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_ResultSelectionQuantity")]

    public class msm_ResultSelectionQuantity : mu_Base
    {
		[DataMember(EmitDefaultValue = false)]
		public System.String ResultSelectionID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public System.String QuantityID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? FeatureTypeNo { get; set; }
    }
}
