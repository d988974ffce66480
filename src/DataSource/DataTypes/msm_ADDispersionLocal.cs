/*
 * Repeats the four nullable doubles of msm_ADDispersion and adds a connection type number, a link
 * ID and a link list file name, as a separate mu_Base-derived contract. The two types share no
 * code, so a change to one is not carried over to the other.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "msm_ADDispersionLocal", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_ADDispersionLocal : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public int? ConnectionTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string LinkID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string LinkListFile { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? DispFactor { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Exponent { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MinDispCoef { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? MaxDispCoef { get; set; }
    }
}
