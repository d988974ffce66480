// Stand-in for the engineering-unit library: which units each item may be given in, the user's
// unit of each item, unit abbreviations, and conversion between units of the same dimension.

using System.Collections.Generic;

namespace LANNOLOR.Generic.MikeZero
{
    /// <summary>
    /// Unit lookups and conversions by integer item and unit keys. Every item has a list of
    /// allowed units; entry 1 is its SI (or metric) unit, in which values are stored. The user's
    /// unit system is metric, so the user unit of an item is that same entry 1. A unit converts
    /// to the SI base of its dimension as si = value * factor + offset; units of different
    /// dimensions do not convert. Unknown keys make every method return false.
    /// </summary>
    public static class EUMWrapper
    {
        private enum Dim
        {
            None, Length, Area, Volume, Discharge, Time, Velocity, Temperature, Concentration,
            MassRate, Pressure, Power, InverseTime, Manning, Dispersion, NumberPerVolume, MassPerArea,
        }

        private sealed class Unit
        {
            public readonly string Abbreviation;
            public readonly string Description;
            public readonly Dim Dimension;
            public readonly double Factor;
            public readonly double Offset;

            public Unit(string abbreviation, string description, Dim dimension, double factor, double offset = 0)
            {
                Abbreviation = abbreviation;
                Description = description;
                Dimension = dimension;
                Factor = factor;
                Offset = offset;
            }
        }

        private sealed class Item
        {
            public readonly string TypeKey;
            public readonly int[] Units;

            public Item(string typeKey, int[] units)
            {
                TypeKey = typeKey;
                Units = units;
            }
        }

        // Unit keys. The time units share their keys with eumUnit.
        private const int Dimensionless = 1, Percent = 2;
        private const int Meter = 10, Millimeter = 11, Centimeter = 12, Kilometer = 13, Foot = 14, Inch = 15;
        private const int SquareMeter = 20, Hectare = 21, SquareKilometer = 22;
        private const int CubicMeter = 30, Liter = 31;
        private const int CubicMeterPerSecond = 40, LiterPerSecond = 41, CubicMeterPerHour = 42, CubicMeterPerDay = 43;
        private const int Second = (int)eumUnit.eumUsec, Minute = (int)eumUnit.eumUminute, Hour = (int)eumUnit.eumUhour, Day = (int)eumUnit.eumUday;
        private const int MeterPerSecond = 60, MillimeterPerHour = 61, MillimeterPerDay = 62;
        private const int Celsius = 70, Kelvin = 71, Fahrenheit = 72;
        private const int MilligramPerLiter = 80, KilogramPerCubicMeter = 81, MicrogramPerLiter = 82;
        private const int GramPerSecond = 85, KilogramPerDay = 86;
        private const int Pascal = 90, Kilopascal = 91, Bar = 92;
        private const int Watt = 100, Kilowatt = 101;
        private const int PerSecond = 110, PerHour = 111, PerDay = 112;
        private const int ManningM = 120;
        private const int SquareMeterPerSecond = 130;
        private const int PerCubicMeter = 140, Per100Milliliter = 141;
        private const int GramPerSquareMeter = 150, KilogramPerHectare = 151;

        private static readonly Dictionary<int, Unit> Units = new Dictionary<int, Unit>
        {
            { Dimensionless, new Unit("-", "dimensionless", Dim.None, 1) },
            { Percent, new Unit("%", "percent", Dim.None, 0.01) },
            { Meter, new Unit("m", "meter", Dim.Length, 1) },
            { Millimeter, new Unit("mm", "millimeter", Dim.Length, 0.001) },
            { Centimeter, new Unit("cm", "centimeter", Dim.Length, 0.01) },
            { Kilometer, new Unit("km", "kilometer", Dim.Length, 1000) },
            { Foot, new Unit("ft", "foot", Dim.Length, 0.3048) },
            { Inch, new Unit("in", "inch", Dim.Length, 0.0254) },
            { SquareMeter, new Unit("m^2", "square meter", Dim.Area, 1) },
            { Hectare, new Unit("ha", "hectare", Dim.Area, 1e4) },
            { SquareKilometer, new Unit("km^2", "square kilometer", Dim.Area, 1e6) },
            { CubicMeter, new Unit("m^3", "cubic meter", Dim.Volume, 1) },
            { Liter, new Unit("l", "liter", Dim.Volume, 0.001) },
            { CubicMeterPerSecond, new Unit("m^3/s", "cubic meter per second", Dim.Discharge, 1) },
            { LiterPerSecond, new Unit("l/s", "liter per second", Dim.Discharge, 0.001) },
            { CubicMeterPerHour, new Unit("m^3/h", "cubic meter per hour", Dim.Discharge, 1.0 / 3600) },
            { CubicMeterPerDay, new Unit("m^3/day", "cubic meter per day", Dim.Discharge, 1.0 / 86400) },
            { Second, new Unit("s", "second", Dim.Time, 1) },
            { Minute, new Unit("min", "minute", Dim.Time, 60) },
            { Hour, new Unit("h", "hour", Dim.Time, 3600) },
            { Day, new Unit("day", "day", Dim.Time, 86400) },
            { MeterPerSecond, new Unit("m/s", "meter per second", Dim.Velocity, 1) },
            { MillimeterPerHour, new Unit("mm/h", "millimeter per hour", Dim.Velocity, 0.001 / 3600) },
            { MillimeterPerDay, new Unit("mm/day", "millimeter per day", Dim.Velocity, 0.001 / 86400) },
            { Celsius, new Unit("deg C", "degree Celsius", Dim.Temperature, 1, 273.15) },
            { Kelvin, new Unit("K", "kelvin", Dim.Temperature, 1) },
            { Fahrenheit, new Unit("deg F", "degree Fahrenheit", Dim.Temperature, 5.0 / 9, 459.67 * 5 / 9) },
            { MilligramPerLiter, new Unit("mg/l", "milligram per liter", Dim.Concentration, 0.001) },
            { KilogramPerCubicMeter, new Unit("kg/m^3", "kilogram per cubic meter", Dim.Concentration, 1) },
            { MicrogramPerLiter, new Unit("ug/l", "microgram per liter", Dim.Concentration, 1e-6) },
            { GramPerSecond, new Unit("g/s", "gram per second", Dim.MassRate, 0.001) },
            { KilogramPerDay, new Unit("kg/day", "kilogram per day", Dim.MassRate, 1.0 / 86400) },
            { Pascal, new Unit("Pa", "pascal", Dim.Pressure, 1) },
            { Kilopascal, new Unit("kPa", "kilopascal", Dim.Pressure, 1000) },
            { Bar, new Unit("bar", "bar", Dim.Pressure, 1e5) },
            { Watt, new Unit("W", "watt", Dim.Power, 1) },
            { Kilowatt, new Unit("kW", "kilowatt", Dim.Power, 1000) },
            { PerSecond, new Unit("1/s", "per second", Dim.InverseTime, 1) },
            { PerHour, new Unit("1/h", "per hour", Dim.InverseTime, 1.0 / 3600) },
            { PerDay, new Unit("1/day", "per day", Dim.InverseTime, 1.0 / 86400) },
            { ManningM, new Unit("m^(1/3)/s", "Manning number", Dim.Manning, 1) },
            { SquareMeterPerSecond, new Unit("m^2/s", "square meter per second", Dim.Dispersion, 1) },
            { PerCubicMeter, new Unit("/m^3", "count per cubic meter", Dim.NumberPerVolume, 1) },
            { Per100Milliliter, new Unit("/100ml", "count per 100 milliliter", Dim.NumberPerVolume, 1e4) },
            { GramPerSquareMeter, new Unit("g/m^2", "gram per square meter", Dim.MassPerArea, 1) },
            { KilogramPerHectare, new Unit("kg/ha", "kilogram per hectare", Dim.MassPerArea, 0.1) },
        };

        // Unit lists shared by several items; entry 1 is the SI unit.
        private static readonly int[] NoUnit = { Dimensionless };
        private static readonly int[] FractionUnits = { Dimensionless, Percent };
        private static readonly int[] PercentUnits = { Percent, Dimensionless };
        private static readonly int[] LengthUnits = { Meter, Millimeter, Centimeter, Kilometer, Foot, Inch };
        private static readonly int[] LevelUnits = { Meter, Foot };
        private static readonly int[] AreaUnits = { SquareMeter, Hectare, SquareKilometer };
        private static readonly int[] VolumeUnits = { CubicMeter, Liter };
        private static readonly int[] DischargeUnits = { CubicMeterPerSecond, LiterPerSecond, CubicMeterPerHour, CubicMeterPerDay };
        private static readonly int[] TimeUnits = { Second, Minute, Hour, Day };
        private static readonly int[] MinuteUnits = { Minute, Second, Hour };
        private static readonly int[] RateUnits = { MeterPerSecond, MillimeterPerHour, MillimeterPerDay };
        private static readonly int[] TemperatureUnits = { Celsius, Kelvin, Fahrenheit };
        private static readonly int[] ConcentrationUnits = { MilligramPerLiter, KilogramPerCubicMeter, MicrogramPerLiter };
        private static readonly int[] InverseTimeUnits = { PerSecond, PerHour, PerDay };

        private static readonly Dictionary<int, Item> Items = new Dictionary<int, Item>
        {
            { (int)eumItem.eumIItemNull, new Item("Null item", NoUnit) },
            { (int)eumItem.eumIUndefined, new Item("Undefined", NoUnit) },
            { (int)eumItem.eumIUnitless, new Item("Unitless", NoUnit) },
            { (int)eumItem.eumIDimensionlessNumber, new Item("Dimensionless number", NoUnit) },
            { (int)eumItem.eumINonDimFactor, new Item("Non-dimensional factor", NoUnit) },
            { (int)eumItem.eumIQTimeRatio, new Item("Time-area coefficient", NoUnit) },
            { (int)eumItem.eumIResistFactor, new Item("Resistance factor", NoUnit) },
            { (int)eumItem.eumIDiscoloration, new Item("Discoloration", NoUnit) },
            { (int)eumItem.eumINoOfPersons, new Item("Number of persons", NoUnit) },
            { (int)eumItem.eumIReferenceString, new Item("Reference", NoUnit) },
            { (int)eumItem.eumIDomain, new Item("Domain", NoUnit) },
            { (int)eumItem.eumIPercentage, new Item("Percentage", PercentUnits) },
            { (int)eumItem.eumIValveOpening, new Item("Valve opening", PercentUnits) },
            { (int)eumItem.eumISlope, new Item("Slope", FractionUnits) },
            { (int)eumItem.eumISurfaceSlope, new Item("Surface slope", FractionUnits) },
            { (int)eumItem.eumILength, new Item("Length", LengthUnits) },
            { (int)eumItem.eumIDiameter, new Item("Diameter", LengthUnits) },
            { (int)eumItem.eumIDistance, new Item("Distance", LengthUnits) },
            { (int)eumItem.eumIChainage, new Item("Chainage", LengthUnits) },
            { (int)eumItem.eumIHorizontalLength, new Item("Horizontal length", LengthUnits) },
            { (int)eumItem.eumIHydraulicRadius, new Item("Hydraulic radius", LengthUnits) },
            { (int)eumItem.eumIFlowWidth, new Item("Flow width", LengthUnits) },
            { (int)eumItem.eumIWatershedWidth, new Item("Watershed width", LengthUnits) },
            { (int)eumItem.eumILocation, new Item("Location", LengthUnits) },
            { (int)eumItem.eumIX, new Item("Coordinate", LengthUnits) },
            { (int)eumItem.eumIGeographicalCoordinate, new Item("Geographical coordinate", LengthUnits) },
            { (int)eumItem.eumIRoughness, new Item("Roughness", LengthUnits) },
            { (int)eumItem.eumIWaterDepth, new Item("Water depth", LengthUnits) },
            { (int)eumItem.eumIGroundWaterDepth, new Item("Groundwater depth", LengthUnits) },
            { (int)eumItem.eumIRunoffDepth, new Item("Runoff depth", LengthUnits) },
            { (int)eumItem.eumISurfStorage_OF0, new Item("Surface storage", LengthUnits) },
            { (int)eumItem.eumISnowCover, new Item("Snow cover", LengthUnits) },
            { (int)eumItem.eumIVolumeLength2, new Item("Volume per area", LengthUnits) },
            { (int)eumItem.eumIElevation, new Item("Elevation", LevelUnits) },
            { (int)eumItem.eumILevel, new Item("Level", LevelUnits) },
            { (int)eumItem.eumIBottomLevel, new Item("Bottom level", LevelUnits) },
            { (int)eumItem.eumIGateLevel, new Item("Gate level", LevelUnits) },
            { (int)eumItem.eumIHead, new Item("Head", LevelUnits) },
            { (int)eumItem.eumIWaterLevel, new Item("Water level", LevelUnits) },
            { (int)eumItem.eumIWaterLevelAbsolute, new Item("Absolute water level", LevelUnits) },
            { (int)eumItem.eumIArea, new Item("Area", AreaUnits) },
            { (int)eumItem.eumIContributingArea, new Item("Contributing area", AreaUnits) },
            { (int)eumItem.eumIFloodedArea, new Item("Flooded area", AreaUnits) },
            { (int)eumItem.eumIFlowArea, new Item("Flow area", AreaUnits) },
            { (int)eumItem.eumIVolume, new Item("Volume", VolumeUnits) },
            { (int)eumItem.eumIDischarge, new Item("Discharge", DischargeUnits) },
            { (int)eumItem.eumIFlow, new Item("Flow", DischargeUnits) },
            { (int)eumItem.eumIWaterDemand, new Item("Water demand", DischargeUnits) },
            { (int)eumItem.eumIConveyance, new Item("Conveyance", DischargeUnits) },
            { (int)eumItem.eumIT, new Item("Time", TimeUnits) },
            { (int)eumItem.eumIDuration, new Item("Duration", TimeUnits) },
            { (int)eumItem.eumIDurationInSeconds, new Item("Duration", TimeUnits) },
            { (int)eumItem.eumIMinutes, new Item("Minutes", MinuteUnits) },
            { (int)eumItem.eumITimeStep, new Item("Time step", TimeUnits) },
            { (int)eumItem.eumIDeltaT, new Item("Time step", TimeUnits) },
            { (int)eumItem.eumIrr_interval, new Item("Interval", TimeUnits) },
            { (int)eumItem.eumIAntecedentDryWeatherPeriod, new Item("Antecedent dry weather period", TimeUnits) },
            { (int)eumItem.eumIInfiltration, new Item("Infiltration", RateUnits) },
            { (int)eumItem.eumIEvaporation, new Item("Evaporation", RateUnits) },
            { (int)eumItem.eumIPotentialTranspirationIntensity, new Item("Potential transpiration", RateUnits) },
            { (int)eumItem.eumIWaterDepthPerTime, new Item("Water depth per time", RateUnits) },
            { (int)eumItem.eumIIF1_Flow, new Item("Interflow", RateUnits) },
            { (int)eumItem.eumIOF1_Flow, new Item("Overland flow", RateUnits) },
            { (int)eumItem.eumITemperature, new Item("Temperature", TemperatureUnits) },
            { (int)eumItem.eumIConcentration, new Item("Concentration", ConcentrationUnits) },
            { (int)eumItem.eumIMassPerVolume100, new Item("Mass per volume", ConcentrationUnits) },
            { (int)eumItem.eumIRate, new Item("Mass rate", new[] { GramPerSecond, KilogramPerDay }) },
            { (int)eumItem.eumIPressure, new Item("Pressure", new[] { Pascal, Kilopascal, Bar }) },
            { (int)eumItem.eumIPower, new Item("Power", new[] { Watt, Kilowatt }) },
            { (int)eumItem.eumIDecayRateConstant, new Item("Decay rate", InverseTimeUnits) },
            { (int)eumItem.eumIReactionRateCoeff, new Item("Reaction rate", InverseTimeUnits) },
            { (int)eumItem.eumIUnitlessInverseTime, new Item("Inverse time", InverseTimeUnits) },
            { (int)eumItem.eumIManningsM, new Item("Manning's M", new[] { ManningM }) },
            { (int)eumItem.eumIDispersionCoefficients, new Item("Dispersion coefficient", new[] { SquareMeterPerSecond }) },
            { (int)eumItem.eumINumberPerVolume, new Item("Number per volume", new[] { PerCubicMeter, Per100Milliliter }) },
            { (int)eumItem.eumIBacteriaConc, new Item("Bacteria concentration", new[] { PerCubicMeter, Per100Milliliter }) },
            { (int)eumItem.eumIBiomass, new Item("Biomass", new[] { GramPerSquareMeter, KilogramPerHectare }) },
            // Codes the table files give only as numbers; the meaning follows their columns.
            { 100000, new Item("Water level", LevelUnits) },
            { 100001, new Item("Discharge", DischargeUnits) },
            { 100030, new Item("Manning number", new[] { ManningM }) },
            { 100061, new Item("Infiltration rate", RateUnits) },
            { 100070, new Item("Rainfall intensity", RateUnits) },
            { 100137, new Item("Equivalent roughness", LengthUnits) },
            { 100143, new Item("Chainage", LengthUnits) },
            { 100144, new Item("Time-area coefficient", NoUnit) },
            { 100163, new Item("Time constant", TimeUnits) },
            { 100180, new Item("Level", LevelUnits) },
            { 100239, new Item("Fraction", FractionUnits) },
            { 100290, new Item("Concentration time", TimeUnits) },
            { 100293, new Item("Coefficient", NoUnit) },
            { 100371, new Item("Time", TimeUnits) },
            { 100372, new Item("Suction head", LengthUnits) },
            { 100375, new Item("Specific yield", FractionUnits) },
            { 100400, new Item("Hydraulic conductivity", RateUnits) },
            { 100445, new Item("Loss depth", LengthUnits) },
            { 100456, new Item("Porosity", FractionUnits) },
            { 100508, new Item("Reduction factor", FractionUnits) },
            { 100516, new Item("Slope", FractionUnits) },
            { 110220, new Item("Height", LengthUnits) },
        };

        /// <summary>Gets the item's type description, e.g. "Elevation".</summary>
        public static bool eumGetItemTypeKey(int item, out string key)
        {
            Item info;
            key = Items.TryGetValue(item, out info) ? info.TypeKey : null;
            return info != null;
        }

        /// <summary>Gets the item's allowed unit number <paramref name="seq"/> (1-based); 1 is the SI unit.</summary>
        public static bool eumGetItemUnitSeq(int item, int seq, out int unitKey, out string unitDesc)
        {
            Item info;
            if (!Items.TryGetValue(item, out info) || seq < 1 || seq > info.Units.Length)
            {
                unitKey = 0;
                unitDesc = null;
                return false;
            }
            unitKey = info.Units[seq - 1];
            unitDesc = Units[unitKey].Description;
            return true;
        }

        /// <summary>Gets the unit the user sees the item in: the metric unit, entry 1 of its list.</summary>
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
        /// Converts a value between two units of the same dimension. Returns false, with NaN as
        /// the result, when a unit is unknown or the dimensions differ.
        /// </summary>
        public static bool eumConvertUnit(int fromUnit, double value, int toUnit, out double result)
        {
            Unit from, to;
            if (!Units.TryGetValue(fromUnit, out from) || !Units.TryGetValue(toUnit, out to) || from.Dimension != to.Dimension)
            {
                result = double.NaN;
                return false;
            }
            result = fromUnit == toUnit ? value : (value * from.Factor + from.Offset - to.Offset) / to.Factor;
            return true;
        }
    }
}
