/*
 * Data contract for a record with number codes, a start and end coordinate pair, a constant value
 * and time-series references. A second coordinate set with a _C suffix sits alongside the first.
 * Every member is nullable or a string and is omitted from the serialized output when null.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "ms_2DBoundary")]

    public class ms_2DBoundary : mu_Base
    {
		[DataMember(EmitDefaultValue = false)]
		public int? ApplyBoundaryNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? TypeNo { get; set; }

		/// <summary>
		/// Start and end coordinates are four separate nullable values. A partly filled pair, such
		/// as an X with no Y, is accepted as is.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? BCStartX { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? BCStartY { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? BCEndX { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? BCEndY { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? VariationNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? ConstantValue { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? BridgeTypeNo { get; set; }

		/// <summary>
		/// The three string references are independent members. Nothing here requires them to be
		/// set together or ties them to VariationNo or ConstantValue.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string TSConnection { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string TimeSeriesName { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string DataTypeName { get; set; }

		/// <summary>
		/// These _C members are kept apart from the unsuffixed coordinates above, and no code in
		/// this class copies or compares the two sets.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? BCStartX_C { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? BCStartY_C { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? BCEndX_C { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? BCEndY_C { get; set; }
    }
}
