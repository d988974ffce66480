// Stand-in for the engineering-unit library: the item codes that name what a value measures, the
// time units of a time axis, and the shorthand item names of the link table.

namespace LANNOLOR.Generic.MikeZero
{
    /// <summary>
    /// What a value measures (elevation, discharge, ...). EUMWrapper maps each item to its units.
    /// Names differing only in case are aliases of one item. The files also cast plain numbers
    /// to this type (e.g. (eumItem)100445); EUMWrapper knows those codes too. The MUID columns
    /// that pass (eumItem)999 and those that pass eumIItemUndefined mean the same "no unit", so
    /// eumIItemUndefined is 999.
    /// </summary>
    public enum eumItem
    {
        eumIItemUndefined = 999,
        eumIitemUndefined = eumIItemUndefined,
        eumIItemNull = 1,
        eumIUndefined,
        eumIUnitless,
        eumIDimensionlessNumber,
        eumINonDimFactor,
        eumIQTimeRatio,
        eumIResistFactor,
        eumIDiscoloration,
        eumINoOfPersons,
        eumIReferenceString,
        eumIDomain,
        eumIPercentage,
        eumIValveOpening,
        eumISlope,
        eumISurfaceSlope,
        eumILength,
        eumIDiameter,
        eumIDistance,
        eumIChainage,
        eumIHorizontalLength,
        eumIHydraulicRadius,
        eumIFlowWidth,
        eumIWatershedWidth,
        eumILocation,
        eumIX,
        eumIGeographicalCoordinate,
        eumIRoughness,
        eumIWaterDepth,
        eumIGroundWaterDepth,
        eumIRunoffDepth,
        eumISurfStorage_OF0,
        eumISnowCover,
        eumIVolumeLength2,
        eumIElevation,
        eumILevel,
        eumIBottomLevel,
        eumIGateLevel,
        eumIHead,
        eumIWaterLevel,
        eumIwaterLevel = eumIWaterLevel,
        eumIWaterLevelAbsolute,
        eumIArea,
        eumIContributingArea,
        eumIFloodedArea,
        eumIFlowArea,
        eumIVolume,
        eumIDischarge,
        eumIFlow,
        eumIWaterDemand,
        eumIConveyance,
        eumIT,
        eumIDuration,
        eumIDurationInSeconds,
        eumIMinutes,
        eumITimeStep,
        eumIDeltaT,
        eumIrr_interval,
        eumIAntecedentDryWeatherPeriod,
        eumIInfiltration,
        eumIEvaporation,
        eumIPotentialTranspirationIntensity,
        eumIWaterDepthPerTime,
        eumIIF1_Flow,
        eumIOF1_Flow,
        eumITemperature,
        eumIConcentration,
        eumIMassPerVolume100,
        eumIRate,
        eumIPressure,
        eumIPower,
        eumIDecayRateConstant,
        eumIReactionRateCoeff,
        eumIUnitlessInverseTime,
        eumIManningsM,
        eumIDispersionCoefficients,
        eumINumberPerVolume,
        eumIBacteriaConc,
        eumIBiomass,
    }

    /// <summary>
    /// Time units of a time-series axis. The values are EUMWrapper's unit keys for these units.
    /// A time-series file may use seconds, which the boundary table takes as its default unit.
    /// </summary>
    public enum eumUnit
    {
        eumUsec = 50,
        eumUminute = 51,
        eumUhour = 52,
        eumUday = 53,
    }

    /// <summary>
    /// Shorthand items for the link table's columns. They are passed where an eumItem is
    /// expected, so each is an eumItem constant.
    /// </summary>
    public static class EUMType
    {
        public const eumItem Undefined = eumItem.eumIItemUndefined;
        public const eumItem Length = eumItem.eumILength;
        public const eumItem Vertical_Position = eumItem.eumIElevation;
        public const eumItem Vertical_Roughness = eumItem.eumIManningsM;
        public const eumItem Horizontal_Roughness = eumItem.eumIRoughness;
        public const eumItem Location = eumItem.eumILocation;
    }
}
