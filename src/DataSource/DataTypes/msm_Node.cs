/*
 * Describes one node record with geometry support from mu_GeomBase: levels, diameter, loss
 * coefficients, spill and inlet settings, a group of members ending in _2D, infiltration values
 * and bookkeeping strings. All members are nullable and are left out of the serialized form when
 * null. The constants give the table name and the names of two string members, GeometryID and
 * OutletQHID, built with nameof so that they follow a rename.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_Node",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_Node : mu_GeomBase
	{
		/// <summary>
		/// Three constants share one declaration: GeometryIDKey becomes "GeometryID" and
		/// OutletQHIDKey becomes "OutletQHID". As consts they are copied into callers at compile
		/// time and are never serialized, so altering TableName requires every dependent assembly
		/// to be rebuilt.
		/// </summary>
		public const string TableName = "msm_Node", GeometryIDKey = nameof(GeometryID), OutletQHIDKey = nameof(OutletQHID);
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? TypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InvertLevel { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? GroundLevel { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Diameter { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? CriticalLevel { get; set; }
		/// <summary>
		/// LossParID is a string while LossParNo further down is an int?; they are separate members
		/// and nothing here keeps them consistent.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string LossParID { get; set; }
		/// <summary>
		/// Renaming this property changes GeometryIDKey automatically, because that constant is
		/// built with nameof.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string GeometryID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? LossParNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? LossTypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? LossCoeffKm { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? LossCoeffContraction { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? LossCoeffTotal { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? EffAreaNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? PMTypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? PMLevel { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? CoverTypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? BufferPressure { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? SpillCoef { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? QHTypeNo { get; set; }
		/// <summary>
		/// Tied to OutletQHIDKey through nameof in the same way as GeometryID.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string OutletQHID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? InletControlNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? MaxInlet { get; set; }
		/// <summary>
		/// The members ending in _2D keep the underscore and suffix in their serialized names.
		/// Coupling_2D and CouplingMethod_2D are ints while the rest are doubles; a zero in any of
		/// them is still written, and only null is skipped.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? Coupling_2D { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? MaxFlow_2D { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? CouplingMethod_2D { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? OrificeCoef_2D { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? QdH_2D { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InletArea_2D { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? CrestWidth_2D { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? ScaleFactor_2D { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Exponent_2D { get; set; }
		/// <summary>
		/// InfiltrationNo is an integer code set among the doubles InfConstValue, KfsSide,
		/// PorosityFill and KfsBottom; KfsBottomNo and KfsBottom likewise pair a nullable int with
		/// a nullable double under one name stem.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? InfiltrationNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InitialWL { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InfConstValue { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? KfsSide { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? PorosityFill { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? KfsBottomNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? KfsBottom { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string DataSource { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string AssetName { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? SubModelNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }
		/// <summary>
		/// Element_S and NetTypeNo also appear with the same types in msm_Link and msm_Orifice, but
		/// each class declares its own copy, so a type change must be made in each one.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? Element_S { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? NetTypeNo { get; set; }
		#endregion
	}
}
