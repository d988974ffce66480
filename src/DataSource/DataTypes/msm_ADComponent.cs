namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Advection-dispersion component record holding a decay constant and a type number, both
    /// optional.
    /// </summary>
    [DataContract(Name = "msm_ADComponent", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_ADComponent : mu_Base
    {

        /// <summary>
        /// Gets or sets the decay constant.
        /// </summary>
        /// <value>The decay constant.</value>
        [DataMember(EmitDefaultValue = false)]
        public double? DecayConst { get; set; }

        /// <summary>
        /// Gets or sets the type no.
        /// </summary>
        /// <value>The type no.</value>
        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }
    }
}
