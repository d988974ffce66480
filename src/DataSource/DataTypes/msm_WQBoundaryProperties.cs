/*
 * Data contract for a record referencing a BoundaryID. It holds a type code, a variation code with
 * constant and cyclic values, profile and trap references, time-series strings, startup settings
 * and a fraction. Nulls are left out when serialized.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_WQBoundaryProperties")]

    public class msm_WQBoundaryProperties : mu_Base
    {
		[DataMember(EmitDefaultValue = false)]
		public string BoundaryID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? WQBoundaryTypeNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }

		/// <summary>
		/// ConstantValue, CyclicValue and DPProfileID all sit beside VariationNo. All of them may
		/// be set at once, and this class does not clear the ones a given code would not use.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? VariationNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? ConstantValue { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? CyclicValue { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string DPProfileID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string TrapComponentID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string TrapFractionID { get; set; }

		/// <summary>
		/// Member names are contract names, so TimeseriesName here and TimeSeriesName in
		/// ms_2DBoundary serialize as different elements.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string TSConnection { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string DataTypeName { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string TimeseriesName { get; set; }

		/// <summary>
		/// The startup settings are a code with a value and a time. Each is nullable and none is
		/// checked against the others here.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? StartupNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? StartupValue { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? StartupTime { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Fraction { get; set; }
    }
}
