/*
 * Declares a data contract whose members are all nullable numbers, so each can be left unset on
 * its own. Every member uses EmitDefaultValue = false, so a property left null is omitted from the
 * serialized output instead of being written as an empty element. The class adds no logic of its
 * own and only extends mu_Base.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	/// <summary>
	/// Name and Namespace are given explicitly, so the serialized element keeps these strings even
	/// if the class or its C# namespace is renamed; changing either string breaks exchange with any
	/// peer that expects the old values.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Name = "msm_HParRDII",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_HParRDII : mu_Base
	{
		#region PropertyMethodsAndData

		/// <summary>
		/// Only null is skipped: for double? the default is null, so a value of 0.0 is still
		/// written. For example, Umax = 0 serializes, while Umax = null is absent and a reader
		/// leaves it null.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Umax { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Lmax { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Cqof { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? GwCarea { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Ck { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Ckif { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Ckbf { get; set; }
		/// <summary>
		/// This is the one int? member among the doubles, so it cannot hold a fractional value.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? SnowmeltNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? SnowmeltC { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Tof { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Tif { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Tg { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InitU { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InitL { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InitGwl { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InitOf { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InitIf { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? GwSy { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? GwLmin { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? GWLbf0 { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? GWLfl1 { get; set; }
		#endregion
	}
}
