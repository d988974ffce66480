/*
 * Data contract for a geometry-bearing record that pairs a LoadPointId with a LocationId, both
 * plain strings.
 */
using System;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.Spatial.Converters;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_LoadPointConnection")]

    public class msm_LoadPointConnection : mu_GeomBase
    {
        /// <summary>
        /// A plain constant, not a DataMember, so it is never part of the serialized data.
        /// </summary>
        public const string TableName = "msm_LoadPointConnection";
        /// <summary>
        /// The values start at 1, so an unset or zero code matches no member. Like TableName, this
        /// nested enum is not serialized.
        /// </summary>
        public enum EnumIndex { ToNode = 1, ToLinkStart = 2, ToLinkEnd = 3 } // msm_LoadPoint.LoadConnectionTypeNo values
		[DataMember(EmitDefaultValue = false)]
		public System.String LoadPointId { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public System.String LocationId { get; set; }
    }
}
