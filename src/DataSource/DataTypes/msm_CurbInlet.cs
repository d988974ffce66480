/*
 * Holds one curb inlet record for DataContractSerializer, with from and to node identifiers,
 * levels, counts and opening sizes, each omitted from output when null. TableName and
 * DQrelationIDKey give, as strings, the table name and (through nameof) the DQrelationID member
 * name.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name="msm_CurbInlet", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_CurbInlet : mu_GeomBase
    {
        /// <summary>
        /// DQrelationIDKey equals "DQrelationID" and follows any rename of that property. As a
        /// const, it is baked into calling assemblies at build time.
        /// </summary>
        public const string TableName = "msm_CurbInlet", DQrelationIDKey = nameof(DQrelationID);
        /// <summary>
        /// The leading underscore is part of the serialized member name, so _FromNodeID and
        /// _ToNodeID appear that way on the wire.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string _FromNodeID { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string _ToNodeID { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? Freeboard { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InvertLevel { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InvertLevel_c { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string CaptureID { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string DQrelationID { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public int? NoOfCurbInlets { get; set; }
        /// <summary>
        /// SlopeNo and Slope, like BlockageNo and Blockage, are independent nullables; the class
        /// does not tie one member of a pair to the other.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? SlopeNo { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? Slope { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public int? BlockageNo { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? Blockage { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? OriWidth { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? OriHeight { get; set; }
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
