/*
 * Data contract for a record that inherits GeometryWKB from mu_GeomBase and adds a Manning value,
 * a priority and a description. Unset members stay null and are not serialized.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "ms_2DBedResistance")]

    public class ms_2DBedResistance : mu_GeomBase
    {
		[DataMember(EmitDefaultValue = false)]
		public double? Manning { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? Priority { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string Description { get; set; }
    }
}
