/*
 * Holds one HTML summary settings record as a serializable data contract. It carries nullable
 * integer options for nodes, weirs, pumps and links, plus node and link selection numbers with
 * their names. Null members are omitted when serialized, and TableName is a compile-time constant
 * that is not part of the contract.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class represents msm_HtmlSummary database table.
    /// </summary>
    [DataContract(Name = "msm_HtmlSummary", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_HtmlSummary : mu_Base
	{
		public const string TableName = "msm_HtmlSummary";
		// Properties
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> SummaryNodeNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> SummaryWeirNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> SummaryPumpNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> SummaryLinkNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> SummaryLinkLevelNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> SummaryLinkDischargeNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> SummaryLinkVelocityNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> SummaryLinkInputNo
		{
			get;
			set;
		}
		
		/// <summary>
		/// NodeSelectionNo and NodeSelectionName, like the link pair below, are separate members.
		/// Nothing here keeps the number and the name in step, so either can be null while the
		/// other is set.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> NodeSelectionNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string NodeSelectionName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> LinkSelectionNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string LinkSelectionName
		{
			get;
			set;
		}
	}
}
