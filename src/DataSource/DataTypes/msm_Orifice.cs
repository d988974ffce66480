/*
 * Describes an orifice with geometry from mu_GeomBase: its opening dimensions and invert level, a
 * cross-section ID, a discharge coefficient, from and to node IDs, and gate level limits and
 * speeds. Unlike msm_Link and msm_Node, it declares no TableName or key constants. Every member is
 * nullable and is omitted from the output when null.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_Orifice",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_Orifice : mu_GeomBase
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }
		/// <summary>
		/// FlapNo, TypeNo and ControlTypeNo are nullable int codes with no enum mapping in this
		/// class.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? FlapNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InvertLevel { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Diameter { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Width { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Height { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? TypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string CrsID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? ControlTypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? DischargeCoeff { get; set; }
		/// <summary>
		/// These are the same underscore-prefixed node ID members as in msm_Link, and their
		/// serialized names include the underscore.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string _FromNodeID { get; set; }

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string _ToNodeID { get; set; }
		/// <summary>
		/// The four gate members are independent nullable doubles that serialize exactly as set;
		/// this class enforces no ordering between MinGateLevel and MaxGateLevel.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? MaxGateLevel { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? MinGateLevel { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? MaxGateLevelIncreaseSpeed { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? MaxGateLevelDecreaseSpeed { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? NetTypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? Element_S { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string AssetName { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string DataSource { get; set; }
		#endregion
	}
}
