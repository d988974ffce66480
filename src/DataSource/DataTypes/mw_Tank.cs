/*
 * Geometry-bearing record derived from mu_GeomBase with asset and source text, elevations,
 * dimensions, level limits, volume and pattern references and a reaction coefficient. Its members
 * carry no Order, so DataContractSerializer writes them alphabetically, after any data members of
 * the base type, not in declaration order.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    /// <summary>
    /// No DataMember gives a Name, so each property name is its serialized name; renaming a
    /// property such as VolCurveID changes the element and breaks peers that expect the old one.
    /// </summary>
    [DataContract(Name = "mw_Tank", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class mw_Tank : mu_GeomBase
    {

        [DataMember(EmitDefaultValue = false)]
        public string Asset { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string DataSource { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }

        /// <summary>
        /// Nullable doubles keep unset and zero apart on output: a null Elev is omitted, while 0.0
        /// is written.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? Elev { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Z { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? HGLTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? HGL { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Diameter { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Length { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Width { get; set; }

        /// <summary>
        /// Each level member is set and serialized on its own; this class relates InitLevel,
        /// MinLevel and MaxLevel to one another in no way.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? InitLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MaxLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinVol { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MixModelNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string VolCurveID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? ComVol { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string PatternID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? ReactionCoefficient { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Element_S { get; set; }

    }
}
