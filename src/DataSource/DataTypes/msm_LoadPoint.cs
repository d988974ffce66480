/*
 * Describes a load point with geometry from mu_GeomBase, carrying a load category, flow and units,
 * a connection type, a node ID, a link ID with start and end chainages, and descriptive strings.
 * The nested TypeEnum names the values of LoadConnectionTypeNo; the class does not check that the
 * NodeId or LinkId matching that type is filled.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LoadPoint",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LoadPoint : mu_GeomBase
	{
		public const string TableName = "msm_LoadPoint";
		/// <summary>
		/// Because LoadConnectionTypeNo is int?, code must test for null before casting:
		/// (TypeEnum)2 gives Link, while a value such as 4 casts without error to an unnamed enum
		/// value. The enum is a nested type, not a data member, so it is not serialized.
		/// </summary>
		public enum TypeEnum { Node = 1, Link = 2, LinkCoordinates = 3 } // LoadConnectionTypeNo values
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? LoadCategoryNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? LoadFlow { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? LoadUnits { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? LoadConnectionTypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string NodeId { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string LinkId { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? StartChainage { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? EndChainage { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string DataSource { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string AssetName { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string LoadOwner { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string LoadLocation { get; set; }
		/// <summary>
		/// Date is a string, so it is serialized exactly as stored, with no date parsing or format
		/// check.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Date { get; set; }
		#endregion
	}
}
