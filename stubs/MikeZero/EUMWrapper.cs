// Stand-in for the engineering-unit library: the unit of each item, which is also the user's unit,
// and unit abbreviations.

using System.Collections.Generic;

namespace LANNOLOR.Generic.MikeZero
{
    /// <summary>
    /// Unit lookups by integer item and unit keys. Every item has one unit, entry 1 of its unit
    /// sequence: its SI (or metric) unit, in which values are stored. The user's unit system is
    /// metric, so the user unit of an item is that same entry, and a unit converts only to itself.
    /// Unknown keys make every method return false.
    /// </summary>
    public static class EUMWrapper
    {
        private sealed class Unit
        {
            public readonly string Abbreviation;
            public readonly string Description;

            public Unit(string abbreviation, string description)
            {
                Abbreviation = abbreviation;
                Description = description;
            }
        }

        private sealed class Item
        {
            public readonly string TypeKey;
            public readonly int Unit;

            public Item(string typeKey, int unit)
            {
                TypeKey = typeKey;
                Unit = unit;
            }
        }

        // Unit keys. The time units share their keys with eumUnit.
        private const int Dimensionless = 1, Percent = 2, Meter = 10, SquareMeter = 20, CubicMeter = 30, CubicMeterPerSecond = 40;
        private const int Second = (int)eumUnit.eumUsec, Minute = (int)eumUnit.eumUminute;
        private const int MeterPerSecond = 60, Celsius = 70, MilligramPerLiter = 80, GramPerSecond = 85, Pascal = 90, Watt = 100;
        private const int PerSecond = 110, ManningM = 120, SquareMeterPerSecond = 130, PerCubicMeter = 140, GramPerSquareMeter = 150;

        private static readonly Dictionary<int, Unit> Units = new Dictionary<int, Unit>
        {
            { Dimensionless, new Unit("-", "dimensionless") },
            { Percent, new Unit("%", "percent") },
            { Meter, new Unit("m", "meter") },
            { SquareMeter, new Unit("m^2", "square meter") },
            { CubicMeter, new Unit("m^3", "cubic meter") },
            { CubicMeterPerSecond, new Unit("m^3/s", "cubic meter per second") },
            { Second, new Unit("s", "second") },
            { Minute, new Unit("min", "minute") },
            { MeterPerSecond, new Unit("m/s", "meter per second") },
            { Celsius, new Unit("deg C", "degree Celsius") },
            { MilligramPerLiter, new Unit("mg/l", "milligram per liter") },
            { GramPerSecond, new Unit("g/s", "gram per second") },
            { Pascal, new Unit("Pa", "pascal") },
            { Watt, new Unit("W", "watt") },
            { PerSecond, new Unit("1/s", "per second") },
            { ManningM, new Unit("m^(1/3)/s", "Manning number") },
            { SquareMeterPerSecond, new Unit("m^2/s", "square meter per second") },
            { PerCubicMeter, new Unit("/m^3", "count per cubic meter") },
            { GramPerSquareMeter, new Unit("g/m^2", "gram per square meter") },
        };

        private static readonly Dictionary<int, Item> Items = new Dictionary<int, Item>
        {
            { (int)eumItem.eumIItemNull, new Item("Null item", Dimensionless) },
            { (int)eumItem.eumIUndefined, new Item("Undefined", Dimensionless) },
            { (int)eumItem.eumIUnitless, new Item("Unitless", Dimensionless) },
            { (int)eumItem.eumIDimensionlessNumber, new Item("Dimensionless number", Dimensionless) },
            { (int)eumItem.eumINonDimFactor, new Item("Non-dimensional factor", Dimensionless) },
            { (int)eumItem.eumIQTimeRatio, new Item("Time-area coefficient", Dimensionless) },
            { (int)eumItem.eumIResistFactor, new Item("Resistance factor", Dimensionless) },
            { (int)eumItem.eumIDiscoloration, new Item("Discoloration", Dimensionless) },
            { (int)eumItem.eumINoOfPersons, new Item("Number of persons", Dimensionless) },
            { (int)eumItem.eumIReferenceString, new Item("Reference", Dimensionless) },
            { (int)eumItem.eumIDomain, new Item("Domain", Dimensionless) },
            { (int)eumItem.eumIPercentage, new Item("Percentage", Percent) },
            { (int)eumItem.eumIValveOpening, new Item("Valve opening", Percent) },
            { (int)eumItem.eumISlope, new Item("Slope", Dimensionless) },
            { (int)eumItem.eumISurfaceSlope, new Item("Surface slope", Dimensionless) },
            { (int)eumItem.eumILength, new Item("Length", Meter) },
            { (int)eumItem.eumIDiameter, new Item("Diameter", Meter) },
            { (int)eumItem.eumIDistance, new Item("Distance", Meter) },
            { (int)eumItem.eumIChainage, new Item("Chainage", Meter) },
            { (int)eumItem.eumIHorizontalLength, new Item("Horizontal length", Meter) },
            { (int)eumItem.eumIHydraulicRadius, new Item("Hydraulic radius", Meter) },
            { (int)eumItem.eumIFlowWidth, new Item("Flow width", Meter) },
            { (int)eumItem.eumIWatershedWidth, new Item("Watershed width", Meter) },
            { (int)eumItem.eumILocation, new Item("Location", Meter) },
            { (int)eumItem.eumIX, new Item("Coordinate", Meter) },
            { (int)eumItem.eumIGeographicalCoordinate, new Item("Geographical coordinate", Meter) },
            { (int)eumItem.eumIRoughness, new Item("Roughness", Meter) },
            { (int)eumItem.eumIWaterDepth, new Item("Water depth", Meter) },
            { (int)eumItem.eumIGroundWaterDepth, new Item("Groundwater depth", Meter) },
            { (int)eumItem.eumIRunoffDepth, new Item("Runoff depth", Meter) },
            { (int)eumItem.eumISurfStorage_OF0, new Item("Surface storage", Meter) },
            { (int)eumItem.eumISnowCover, new Item("Snow cover", Meter) },
            { (int)eumItem.eumIVolumeLength2, new Item("Volume per area", Meter) },
            { (int)eumItem.eumIElevation, new Item("Elevation", Meter) },
            { (int)eumItem.eumILevel, new Item("Level", Meter) },
            { (int)eumItem.eumIBottomLevel, new Item("Bottom level", Meter) },
            { (int)eumItem.eumIGateLevel, new Item("Gate level", Meter) },
            { (int)eumItem.eumIHead, new Item("Head", Meter) },
            { (int)eumItem.eumIWaterLevel, new Item("Water level", Meter) },
            { (int)eumItem.eumIWaterLevelAbsolute, new Item("Absolute water level", Meter) },
            { (int)eumItem.eumIArea, new Item("Area", SquareMeter) },
            { (int)eumItem.eumIContributingArea, new Item("Contributing area", SquareMeter) },
            { (int)eumItem.eumIFloodedArea, new Item("Flooded area", SquareMeter) },
            { (int)eumItem.eumIFlowArea, new Item("Flow area", SquareMeter) },
            { (int)eumItem.eumIVolume, new Item("Volume", CubicMeter) },
            { (int)eumItem.eumIDischarge, new Item("Discharge", CubicMeterPerSecond) },
            { (int)eumItem.eumIFlow, new Item("Flow", CubicMeterPerSecond) },
            { (int)eumItem.eumIWaterDemand, new Item("Water demand", CubicMeterPerSecond) },
            { (int)eumItem.eumIConveyance, new Item("Conveyance", CubicMeterPerSecond) },
            { (int)eumItem.eumIT, new Item("Time", Second) },
            { (int)eumItem.eumIDuration, new Item("Duration", Second) },
            { (int)eumItem.eumIDurationInSeconds, new Item("Duration", Second) },
            { (int)eumItem.eumIMinutes, new Item("Minutes", Minute) },
            { (int)eumItem.eumITimeStep, new Item("Time step", Second) },
            { (int)eumItem.eumIDeltaT, new Item("Time step", Second) },
            { (int)eumItem.eumIrr_interval, new Item("Interval", Second) },
            { (int)eumItem.eumIAntecedentDryWeatherPeriod, new Item("Antecedent dry weather period", Second) },
            { (int)eumItem.eumIInfiltration, new Item("Infiltration", MeterPerSecond) },
            { (int)eumItem.eumIEvaporation, new Item("Evaporation", MeterPerSecond) },
            { (int)eumItem.eumIPotentialTranspirationIntensity, new Item("Potential transpiration", MeterPerSecond) },
            { (int)eumItem.eumIWaterDepthPerTime, new Item("Water depth per time", MeterPerSecond) },
            { (int)eumItem.eumIIF1_Flow, new Item("Interflow", MeterPerSecond) },
            { (int)eumItem.eumIOF1_Flow, new Item("Overland flow", MeterPerSecond) },
            { (int)eumItem.eumITemperature, new Item("Temperature", Celsius) },
            { (int)eumItem.eumIConcentration, new Item("Concentration", MilligramPerLiter) },
            { (int)eumItem.eumIMassPerVolume100, new Item("Mass per volume", MilligramPerLiter) },
            { (int)eumItem.eumIRate, new Item("Mass rate", GramPerSecond) },
            { (int)eumItem.eumIPressure, new Item("Pressure", Pascal) },
            { (int)eumItem.eumIPower, new Item("Power", Watt) },
            { (int)eumItem.eumIDecayRateConstant, new Item("Decay rate", PerSecond) },
            { (int)eumItem.eumIReactionRateCoeff, new Item("Reaction rate", PerSecond) },
            { (int)eumItem.eumIUnitlessInverseTime, new Item("Inverse time", PerSecond) },
            { (int)eumItem.eumIManningsM, new Item("Manning's M", ManningM) },
            { (int)eumItem.eumIDispersionCoefficients, new Item("Dispersion coefficient", SquareMeterPerSecond) },
            { (int)eumItem.eumINumberPerVolume, new Item("Number per volume", PerCubicMeter) },
            { (int)eumItem.eumIBacteriaConc, new Item("Bacteria concentration", PerCubicMeter) },
            { (int)eumItem.eumIBiomass, new Item("Biomass", GramPerSquareMeter) },
            // Codes the table files give only as numbers; the meaning follows their columns.
            { 100000, new Item("Water level", Meter) },
            { 100001, new Item("Discharge", CubicMeterPerSecond) },
            { 100030, new Item("Manning number", ManningM) },
            { 100061, new Item("Infiltration rate", MeterPerSecond) },
            { 100070, new Item("Rainfall intensity", MeterPerSecond) },
            { 100137, new Item("Equivalent roughness", Meter) },
            { 100143, new Item("Chainage", Meter) },
            { 100144, new Item("Time-area coefficient", Dimensionless) },
            { 100163, new Item("Time constant", Second) },
            { 100180, new Item("Level", Meter) },
            { 100239, new Item("Fraction", Dimensionless) },
            { 100290, new Item("Concentration time", Second) },
            { 100293, new Item("Coefficient", Dimensionless) },
            { 100371, new Item("Time", Second) },
            { 100372, new Item("Suction head", Meter) },
            { 100375, new Item("Specific yield", Dimensionless) },
            { 100400, new Item("Hydraulic conductivity", MeterPerSecond) },
            { 100445, new Item("Loss depth", Meter) },
            { 100456, new Item("Porosity", Dimensionless) },
            { 100508, new Item("Reduction factor", Dimensionless) },
            { 100516, new Item("Slope", Dimensionless) },
            { 110220, new Item("Height", Meter) },
        };

        /// <summary>Gets the item's type description, e.g. "Elevation".</summary>
        public static bool eumGetItemTypeKey(int item, out string key)
        {
            Item info;
            key = Items.TryGetValue(item, out info) ? info.TypeKey : null;
            return info != null;
        }

        /// <summary>Gets the item's unit number <paramref name="seq"/> (1-based): 1, the SI unit, is its only one.</summary>
        public static bool eumGetItemUnitSeq(int item, int seq, out int unitKey, out string unitDesc)
        {
            Item info;
            // The engineering-unit library lists several units for many items, so a seq above 1
            // can succeed there; in this stub, every seq other than 1 gives false with a key of 0
            // and a null description.
            if (!Items.TryGetValue(item, out info) || seq != 1)
            {
                unitKey = 0;
                unitDesc = null;
                return false;
            }
            unitKey = info.Unit;
            unitDesc = Units[unitKey].Description;
            return true;
        }

        /// <summary>Gets the unit the user sees the item in: the metric unit, entry 1 of its sequence.</summary>
        public static bool eumGetItemUserUnit(int item, out int unitKey)
        {
            string unitDesc;
            return eumGetItemUnitSeq(item, 1, out unitKey, out unitDesc);
        }

        public static bool eumGetUnitAbbreviation(int unit, out string abbr)
        {
            Unit info;
            abbr = Units.TryGetValue(unit, out info) ? info.Abbreviation : null;
            return info != null;
        }

        /// <summary>
        /// Converts a value from a unit to itself, the only conversion between an item's SI and user
        /// units. Returns false, with NaN as the result, for an unknown or a different unit.
        /// </summary>
        public static bool eumConvertUnit(int fromUnit, double value, int toUnit, out double result)
        {
            // The engineering-unit library converts between any two units of the same dimension,
            // such as meters to feet; this stub returns false and NaN whenever the units differ,
            // even where such a conversion exists.
            bool known = fromUnit == toUnit && Units.ContainsKey(fromUnit);
            result = known ? value : double.NaN;
            return known;
        }
    }
}
