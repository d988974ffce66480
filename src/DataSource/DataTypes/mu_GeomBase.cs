/*
 * Base data contract for records that carry a geometry. It extends mu_Base with one byte-array
 * member and implements IMUGeomData. The class-level KnownType list lets the
 * DataContractSerializer accept the listed subclasses wherever mu_GeomBase is the declared type. A
 * new subclass sent that way would need its own KnownType entry.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.Spatial.Converters;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    /// <summary>
    /// The order of these attributes does not matter to the serializer. Only whether a type is
    /// listed does.
    /// </summary>
    [KnownType(typeof(mw_DemAllocConn))]
    [KnownType(typeof(msm_LoadPoint))]
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "mu_GeomBase")]
    [KnownType(typeof(mw_PumpStationConn))]
    [KnownType(typeof(m_StationCon))]
    [KnownType(typeof(msm_Node))]
    [KnownType(typeof(msm_Link))]
    [KnownType(typeof(msm_Catchment))]
    [KnownType(typeof(msm_CatchCon))]
    [KnownType(typeof(msm_Pump))]
    [KnownType(typeof(msm_Valve))]
    [KnownType(typeof(msm_Weir))]
    [KnownType(typeof(msm_Orifice))]
    [KnownType(typeof(m_Station))]
    [KnownType(typeof(msm_LoadPointConnection))]
    [KnownType(typeof(msm_CurbInlet))]
    [KnownType(typeof(mw_Junction))]
    [KnownType(typeof(mw_Tank))]
    [KnownType(typeof(mw_Pump))]
    [KnownType(typeof(mw_Valve))]
    [KnownType(typeof(mw_DemAlloc))]
    [KnownType(typeof(mw_Pipe))]
    [KnownType(typeof(mw_PumpStation))]

    public class mu_GeomBase : mu_Base, LANNOLOR.Amelia.DataModule.Interface.Services.IMUGeomData
    {
        /// <summary>
        /// Held as raw bytes with no parsing here. A null value is omitted from serialized output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public byte[] GeometryWKB { get; set; }
    }
}
