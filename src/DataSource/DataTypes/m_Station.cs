/*
 * Geometry-bearing record derived from mu_GeomBase, holding location, level and descriptive
 * members for serialization. Every member is nullable, and a null value is what keeps a member out
 * of the output.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract name and namespace are fixed strings, so renaming the class leaves the
    /// serialized form unchanged, while editing these strings breaks peers that expect them.
    /// </summary>
    [DataContract(Name = "m_Station", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_Station : mu_GeomBase
    {

        [DataMember(EmitDefaultValue = false)]
        public int? LocationType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string LocationID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Chainage { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? BottomLevel { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string DataSource { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string AssetName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? SubModelNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Element_S { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? NetTypeNo { get; set; }

    }
}
