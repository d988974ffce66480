/*
 * Data contract for one record keyed by CatchmentID and ComponentID. It carries a MethodNo code
 * and three concentration values, each paired with a data set ID string, followed by several
 * nullable doubles. Null members are omitted on serialization.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_SWQPollutant")]

    public class msm_SWQPollutant : mu_Base
    {
        /// <summary>
        /// All four are constants, not DataMembers, so they are not serialized. Because nameof is
        /// used, the key values are exactly "SRCDataSetID", "FRCDataSetID" and "TOTDataSetID" and
        /// stay in step if those properties are renamed.
        /// </summary>
        public const string TableName = "msm_SWQPollutant", SRCDataSetIDKey = nameof(SRCDataSetID), FRCDataSetIDKey = nameof(FRCDataSetID), TOTDataSetIDKey = nameof(TOTDataSetID);
		[DataMember(EmitDefaultValue = false)]
		public int? MethodNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string CatchmentID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string ComponentID { get; set; }

		/// <summary>
		/// The SRC, FRC and TOT concentrations each have a matching DataSetID string below. The
		/// class does not enforce using one or the other.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? SRCConc { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? FRCConc { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? TOTConc { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string SRCDataSetID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string FRCDataSetID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string TOTDataSetID { get; set; }

		/// <summary>
		/// K through EventThreshold are independent nullable doubles, and none of them depends on
		/// MethodNo within this class.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? K { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? ADWPini { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? ADWPmin { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Exponent { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? EventThreshold { get; set; }
    }
}
