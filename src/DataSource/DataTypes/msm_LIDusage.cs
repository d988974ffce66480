/*
 * Data contract for a record that links a CatchmentID to a LidID through string keys. It adds an
 * include code, a replicate count, three initial saturation values, a width and area settings.
 * Every member is nullable and is not serialized when null.
 */
using System;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_LIDusage")]

    public class msm_LIDusage : mu_Base
    {
		/// <summary>
		/// Both identifiers are plain strings. No lookup or existence check is made against other
		/// records here.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.String CatchmentID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public System.String LidID { get; set; }

		/// <summary>
		/// IncludeNo and ReplicateNumber are nullable integers, so a record with neither set still
		/// serializes, just without these elements.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? IncludeNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? ReplicateNumber { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? InitSatSurface { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? InitSatSoil { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? InitSatStorage { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Width { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? CollectingNo { get; set; }

		/// <summary>
		/// Each area comes as an absolute value plus a percent value. The class keeps both without
		/// deriving one from the other or checking that they agree.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? UnitArea { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? UnitAreaPercent { get; set; }

		/// <summary>
		/// CollectingArea follows the same paired pattern, alongside the CollectingNo code above.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? CollectingArea { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? CollectingAreaPercent { get; set; }
    }
}
