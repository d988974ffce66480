/*
 * Data contract for a geometry-bearing record, through mu_GeomBase, that adds an initial water
 * level and a priority. Both are nullable and are left out of serialized data when unset.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.Spatial.Converters;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "ms_2DInitialCondition")]

    public class ms_2DInitialCondition : mu_GeomBase
    {
		[DataMember(EmitDefaultValue = false)]
		public double? InitialWaterLevel { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public int? Priority { get; set; }
    }
}
