/*
 * Describes one link record with geometry support from mu_GeomBase: from and to node IDs, levels,
 * dimensions, friction and regulation settings, and bookkeeping strings. Every member is nullable
 * and marked EmitDefaultValue = false, so a partly filled link serializes only the members that
 * are set. The TableName and FunctionIDKey constants let other code name the table and the
 * FunctionID member without separate string literals.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_Link",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_Link : mu_GeomBase
	{
		/// <summary>
		/// Both are compile-time constants: FunctionIDKey evaluates to "FunctionID" through nameof,
		/// so renaming the property also renames the key. Other assemblies copy const values when
		/// they are built, so changing either string requires rebuilding them. Constants are not
		/// data members and never appear in the serialized output.
		/// </summary>
		public const string TableName = "msm_Link", FunctionIDKey = nameof(FunctionID);
		#region PropertyMethodsAndData

		/// <summary>
		/// The leading underscore is part of the member name, so the serialized element is named
		/// _FromNodeID as written; the same holds for _ToNodeID below.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string _FromNodeID { get; set; }

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string _ToNodeID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? MaxDx { get; set; }
		/// <summary>
		/// TypeNo and the other members ending in No are plain nullable ints with no enum attached
		/// here, so any integer value is accepted and serialized unchanged.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? TypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Length { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? UpLevel { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? DwLevel { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Width { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Height { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Diameter { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string CrsID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string TopographyID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string MaterialID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? FricTypeNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? FricNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Manning { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Rough { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? HWCoef { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? PMApprNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? NonReturnNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Slot { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? SlotNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? Grid { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? GridNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? ManBott { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? ManTop { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? ManExp { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? RegulationTypeNo { get; set; }
		/// <summary>
		/// FunctionIDKey is built from this property, so renaming it changes the key constant and
		/// the serialized element name together.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string FunctionID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string ControlNodeAID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string ControlNodeBID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? FlowRegNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string DataSource { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string AssetName { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? Element_S { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? NetTypeNo { get; set; }
		/// <summary>
		/// Stored as a nullable int rather than a bool, so null, 0 and other values stay distinct;
		/// only null is left out when serializing.
		/// </summary>
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? Enabled { get; set; }
		#endregion
	}
}
