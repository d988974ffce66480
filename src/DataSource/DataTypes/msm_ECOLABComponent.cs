/*
 * Holds one component entry as a serializable data contract: string ids for a template, a state
 * variable and an AD component, plus an optional conversion factor and a description. Null members
 * are omitted when serialized.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class represents msm_ECOLABComponent database table.
    /// </summary>
    [DataContract(Name = "msm_ECOLABComponent", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_ECOLABComponent : mu_Base
	{
		// Properties
		[DataMember(EmitDefaultValue = false)]
		public string ECOLABTemplateID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string StateVariableID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string ADComponentID
		{
			get;
			set;
		}
		
		/// <summary>
		/// ConversionFactor is only carried here, never applied. A null factor reads back as null
		/// rather than any neutral value, so code that uses it must handle null.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> ConversionFactor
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
