/*
 * Holds one forcing entry as a serializable data contract keyed by string template and forcing
 * ids. The entry can describe its input as a constant Value or through time-series fields: a type
 * number, file name, item number and item id. Unset members are null and are omitted when
 * serialized.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class represents msm_ECOLABForcing database table.
    /// </summary>
    [DataContract(Name = "msm_ECOLABForcing", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_ECOLABForcing : mu_Base
	{
		// Properties
		[DataMember(EmitDefaultValue = false)]
		public string ECOLABTemplateID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string ForcingID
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
		public System.Nullable<int> TSTypeNo
		{
			get;
			set;
		}
		
		/// <summary>
		/// Value and the time-series fields are independent, and nothing here enforces that only
		/// one source is filled, so a reader must choose which to use.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> Value
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string TSFileName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> TSItemNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string TSItemID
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
