/*
 * Holds one coefficient entry as a serializable data contract: a template id string, a nullable
 * integer ID, a coefficient id string, a nullable numeric Value and a description, with null
 * members omitted when serialized.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class represents msm_ECOLABCoeff database table.
    /// </summary>
    [DataContract(Name = "msm_ECOLABCoeff", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_ECOLABCoeff : mu_Base
	{
		// Properties
		[DataMember(EmitDefaultValue = false)]
		public string ECOLABTemplateID
		{
			get;
			set;
		}
		
		/// <summary>
		/// ID sits beside the inherited MUID and AltID, and all three are serialized as separate
		/// fields.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string CoeffID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> Value
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string Description
		{
			get;
			set;
		}
	}
}
