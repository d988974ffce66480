/*
 * Geometry-bearing record derived from mu_GeomBase with an enabled flag, descriptive text,
 * dimensions, loss coefficients, a setting, a status and curve references, plus a nullable date.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "mw_Valve", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class mw_Valve : mu_GeomBase
    {

        /// <summary>
        /// Enabled is an int? and not a bool, so 0 is written as a value and only null is omitted.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? Enabled { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Asset { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string DataSource { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Element_S { get; set; }

        /// <summary>
        /// The leading underscore is part of the serialized name, because no DataMember Name
        /// overrides the property name.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string _ToPipeID { get; set; }

        /// <summary>
        /// As with every member here, a null CDate is left out of the output instead of being
        /// written as nil.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? CDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Diameter { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Elev { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string HLCurveID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? LCoeff { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? LossCoeff { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Material { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Setting { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? StatusNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string StreetName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ValveCurveID { get; set; }

    }
}
