/*
 * Data contract for one rule record. It references its parent by the RTCMUID string and is ordered
 * by SequenceNo. It carries a Condition text, a BlockTime and a ControlTypeNo code, plus several
 * level, PID and setting values, all held as strings. Null members are not serialized.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_RTCRule")]

    public class msm_RTCRule : mu_Base
    {
		[DataMember(EmitDefaultValue = false)]
		public string RTCMUID { get; set; }

		/// <summary>
		/// SequenceNo is nullable and nothing here requires it to be unique per RTCMUID. Ordering
		/// is left to the code that reads these rules.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? SequenceNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string Condition { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? BlockTime { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? ControlTypeNo { get; set; }

		/// <summary>
		/// These level, PID and setting members are strings, not numbers. Any parsing or evaluation
		/// of their content happens outside this class.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string StartLevel { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string StopLevel { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string PID { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string PIDInput { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string PIDSetPoint { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string WeirLevel { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string GatePosition { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string ValveOpening { get; set; }
    }
}
