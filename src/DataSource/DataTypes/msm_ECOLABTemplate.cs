/*
 * Holds one template entry as a serializable data contract. It carries apply and type numbers, a
 * template file name, a connection type number, list, node and link id strings, and a description.
 * All of these are optional and omitted from serialized output when null.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class represents msm_ECOLABTemplate database table.
    /// </summary>
    [DataContract(Name = "msm_ECOLABTemplate", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_ECOLABTemplate : mu_Base
	{
		// Properties
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ApplyNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string TemplateFilename
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> TypeNo
		{
			get;
			set;
		}
		
		/// <summary>
		/// ConnectionTypeNo and the three id strings below are independent properties, and the
		/// class does not require that only one of ListID, NodeID or LinkID is set.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ConnectionTypeNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string ListID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string NodeID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string LinkID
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
