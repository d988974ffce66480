/*
 * Serializable record extending mu_GeomBase that holds two node IDs, two set IDs, and numeric
 * level, timing, speed and control settings. Every member is nullable and marked EmitDefaultValue
 * = false, so an instance that is only partly filled serializes just the values that were set. The
 * class holds data only: no member reads, derives or checks another, and consistency between
 * levels or IDs is left to the callers.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "msm_Pump", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_Pump : mu_GeomBase
    {
        /// <summary>
        /// TableName is a compile-time constant that is not serialized. It is a separate string
        /// from the DataContract Name, so changing one does not change the other.
        /// </summary>
        public const string TableName = "msm_Pump";
        /// <summary>
        /// _FromNodeID and _ToNodeID keep their leading underscore in the serialized element names,
        /// because no DataMember Name overrides the property name.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string _FromNodeID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string _ToNodeID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string QMaxSetID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string QMinSetID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? WetWellSetPoint { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? RegNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? SpeedNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? ControlTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? CapTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? DutyPoint { get; set; }

        /// <summary>
        /// StartLevel, StopLevel, MaxStartLevel and MinStopLevel are stored as given. Nothing here
        /// enforces any ordering between them, so a StopLevel above StartLevel passes unchanged.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? StartLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? StopLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? OffSet1 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? OffSet2 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? AccTime { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? DecTime { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MaxStartLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinStopLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinTimeOn { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinTimeOff { get; set; }

        /// <summary>
        /// Coupled2D, NetTypeNo and Element_S are integers with no range check. A 0 is serialized
        /// while a null is skipped.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? Coupled2D { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? NetTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Element_S { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string AssetName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string DataSource { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }
    }
}
