/*
 * Data contract for one settings record: scenario and description text, integer option codes with
 * their file names, a begin and end DateTime, and several time-step values. All value members are
 * nullable and strings may be null. Anything null is left out when serialized, so a reader gets
 * null for any setting never written.
 */
using System;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_RRProject")]

    public class msm_RRProject : mu_Base
    {
		[DataMember(EmitDefaultValue = false)]
		public string ScenarioID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? ActiveProject { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? SRQComputationNo { get; set; }

		/// <summary>
		/// Each integer code is kept beside a file-name string, as here and with RDIHotstartNo
		/// below. The class never clears the name when the code changes.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? ADPRunoffFileNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string ADPFileName { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? RDIHotstartNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string RDIHotstartFileName { get; set; }

		/// <summary>
		/// Begin and end are independent nullable DateTimes. No check here ensures that the end
		/// falls after the begin.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public DateTime? ComputationBegin { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public DateTime? ComputationEnd { get; set; }

		/// <summary>
		/// TADt, KWDt and UHMDt are integers, as are the following Sec-suffixed members.
		/// RDIIDtSRCHour is the one double in this group, so it can hold fractional values.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? TADt { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? KWDt { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? UHMDt { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? RDIIDtFRCSec { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? RDIIDtSRCHour { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? DtWetPeriodSec { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? DtDryPeriodSec { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? RROutputNo { get; set; }

		/// <summary>
		/// RRFolderPath and RRName are separate strings. They are not combined into a path inside
		/// this class.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string RRFolderPath { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string RRName { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? DtFixedSec { get; set; }
    }
}
