/*
 * Holds the settings of one HD project record as a serializable data contract. It carries a
 * scenario id, integer option numbers for the various computations, the computation period,
 * time-step limits, hot-start sources and save interval. Members are nullable or strings, so unset
 * values are null and dropped from the serialized form. TableName is a plain constant kept
 * alongside for code that needs the table name as text.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class represents msm_HDProject database table.
    /// </summary>
    [DataContract(Name = "msm_HDProject", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_HDProject : mu_Base
	{
		/// <summary>
		/// A const is not a DataMember, so it never appears in serialized data. Its value is
		/// compiled into every assembly that references it, so changing it requires rebuilding
		/// those assemblies.
		/// </summary>
		public const string TableName = "msm_HDProject";
		// Properties
		[DataMember(EmitDefaultValue = false)]
		public string ScenarioID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string Description
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ActiveProject
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> CRFFileNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string CRFFileName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> RTCComputationNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> LTSNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> GenerateJobListNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string MJLFileName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ADComputationNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> WQComputationNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> STComputationNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> GradedSedimentNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ELComputationNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ELIntegrationNo
		{
			get;
			set;
		}
		
		/// <summary>
		/// ComputationBegin and ComputationEnd are independent nullable DateTime values, and
		/// nothing here checks that the end follows the begin.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<DateTime> ComputationBegin
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<DateTime> ComputationEnd
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> TimeStepType
		{
			get;
			set;
		}
		
		/// <summary>
		/// DtFixedSec, DtMinSec and DtMaxSec are int values with no ordering enforced, so a min
		/// larger than the max is stored as given. DtIncreaseFactor below is a separate double with
		/// no bounds.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> DtFixedSec
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> DtMinSec
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> DtMaxSec
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> DtIncreaseFactor
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ADPNetworkFileNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string ADPFileName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Each hot-start group keeps a number, a file name and a DateTime as separate members, so
		/// setting one does not fill or clear the others.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> HDHotStartNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string HDHotStartFileName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<DateTime> HDHotStartDateTime
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ADHotStartNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string ADHotStartFileName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<DateTime> ADHotStartDateTime
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string SummaryID
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> HDOutputNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string HDFolderPath
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string HDName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> UserOutputNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string UserOutputSelectionID
		{
			get;
			set;
		}
		
		/// <summary>
		/// DtSaveHour, DtSaveMin and DtSaveSec are three separate ints with no normalization, so 90
		/// in DtSaveMin stays 90 rather than carrying into DtSaveHour. A reader that combines them
		/// as hour*3600 + min*60 + sec turns 1, 30, 0 into 5400.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> DtSaveHour
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> DtSaveMin
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> DtSaveSec
		{
			get;
			set;
		}
	}
}
