/*
 * A configuration record exchanged by data contract, combining fields inherited from mu_Base with
 * a section, a comment and values in three typed fields.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [ DataContract ( Name = "m_Configuration", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes" ) ]
    public class m_Configuration : mu_Base
    {
        #region Properties

        [ DataMember(EmitDefaultValue = false) ]
        public string Section { get; set; }

        [ DataMember(EmitDefaultValue = false) ]
        public string Comment { get; set; }

        /// <summary>
        /// Nullable, so an unset value is null, and EmitDefaultValue false omits it from the
        /// serialized output.
        /// </summary>
        [ DataMember(EmitDefaultValue = false) ]
        public int? ValueInt { get; set; }

        [ DataMember(EmitDefaultValue = false) ]
        public double? ValueDouble { get; set; }

        [ DataMember(EmitDefaultValue = false) ]
        public string ValueText { get; set; }

        #endregion Properties
    }
}
