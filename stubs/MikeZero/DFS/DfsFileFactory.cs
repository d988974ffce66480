// Stand-in for the time-series file library: opens a time-series file and exposes its time axis.
// The library's own binary format is not read. A time-series file here is a small text file of
// key=value lines that describes only the time axis:
//
//   # blank lines and lines starting with '#' are ignored; keys are case-insensitive
//   axis=CalendarEquidistant    a TimeAxisType name: CalendarEquidistant, CalendarNonEquidistant,
//                               TimeEquidistant or TimeNonEquidistant (the last two have no dates)
//   unit=minute                 time unit of step and span: second, minute, hour or day
//   start=2024-03-01 06:00:00   calendar axes: time of the first step, yyyy-MM-dd HH:mm:ss
//   step=5                      equidistant axes: time between two steps (number)
//   count=13                    equidistant axes: number of time steps (integer)
//   span=120                    non-equidistant axes: time from the first to the last step (number)
//
// axis and unit are always required, start for calendar axes, step and count for equidistant
// axes, span for non-equidistant axes. Numbers use '.' as decimal separator. A missing file
// throws FileNotFoundException; a line without '=', an unknown key, a missing key
// or a bad value throws InvalidDataException.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace LANNOLOR.Generic.MikeZero.DFS
{
    public enum TimeAxisType
    {
        TimeEquidistant,
        TimeNonEquidistant,
        CalendarEquidistant,
        CalendarNonEquidistant,
    }

    public interface IDfsTemporalAxis
    {
        TimeAxisType TimeAxisType { get; }

        /// <summary>Unit of the axis' step and span.</summary>
        eumUnit TimeUnit { get; }
    }

    public interface IDfsEqCalendarAxis : IDfsTemporalAxis
    {
        DateTime StartDateTime { get; }

        /// <summary>Time between two steps, in TimeUnit.</summary>
        double TimeStep { get; }

        int NumberOfTimeSteps { get; }
    }

    public interface IDfsNonEqCalendarAxis : IDfsTemporalAxis
    {
        DateTime StartDateTime { get; }

        /// <summary>Time from the first to the last step, in TimeUnit.</summary>
        double TimeSpan { get; }
    }

    public interface IDfsFileInfo
    {
        IDfsTemporalAxis TimeAxis { get; }
    }

    public interface IDfsFile
    {
        IDfsFileInfo FileInfo { get; }

        void Close();
    }

    public static class DfsFileFactory
    {
        private static readonly string[] Keys = { "axis", "unit", "start", "step", "count", "span" };

        private static readonly Dictionary<string, eumUnit> UnitNames = new Dictionary<string, eumUnit>(StringComparer.OrdinalIgnoreCase)
        {
            { "second", eumUnit.eumUsec },
            { "minute", eumUnit.eumUminute },
            { "hour", eumUnit.eumUhour },
            { "day", eumUnit.eumUday },
        };

        /// <summary>Opens a time-series file and reads its time axis.</summary>
        public static IDfsFile DfsGenericOpen(string fileName)
        {
            var lines = File.ReadAllLines(fileName);
            var values = new Dictionary<string, string>();
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int eq = line.IndexOf('=');
                var key = eq > 0 ? line.Substring(0, eq).Trim().ToLowerInvariant() : null;
                if (key == null || Array.IndexOf(Keys, key) < 0)
                    throw Malformed(fileName, string.Format("line {0} is not a known key=value line: {1}", i + 1, line));
                values[key] = line.Substring(eq + 1).Trim();
            }

            var axisName = Required(values, "axis", fileName);
            var axisIndex = Array.FindIndex(Enum.GetNames(typeof(TimeAxisType)), n => string.Equals(n, axisName, StringComparison.OrdinalIgnoreCase));
            if (axisIndex < 0)
                throw Malformed(fileName, "unknown axis " + axisName);
            var type = (TimeAxisType)Enum.GetValues(typeof(TimeAxisType)).GetValue(axisIndex);
            eumUnit unit;
            if (!UnitNames.TryGetValue(Required(values, "unit", fileName), out unit))
                throw Malformed(fileName, "unknown unit " + values["unit"]);

            switch (type)
            {
                case TimeAxisType.CalendarEquidistant:
                    return new DfsFile(new EqCalendarAxis
                    {
                        TimeAxisType = type,
                        TimeUnit = unit,
                        StartDateTime = ReadStart(values, fileName),
                        TimeStep = ReadNumber(values, "step", fileName),
                        NumberOfTimeSteps = ReadCount(values, fileName),
                    });
                case TimeAxisType.CalendarNonEquidistant:
                    return new DfsFile(new NonEqCalendarAxis
                    {
                        TimeAxisType = type,
                        TimeUnit = unit,
                        StartDateTime = ReadStart(values, fileName),
                        TimeSpan = ReadNumber(values, "span", fileName),
                    });
                case TimeAxisType.TimeEquidistant:
                    ReadNumber(values, "step", fileName);
                    ReadCount(values, fileName);
                    break;
                default:
                    ReadNumber(values, "span", fileName);
                    break;
            }
            return new DfsFile(new TemporalAxis { TimeAxisType = type, TimeUnit = unit });
        }

        private static string Required(Dictionary<string, string> values, string key, string fileName)
        {
            string value;
            if (!values.TryGetValue(key, out value) || value.Length == 0)
                throw Malformed(fileName, "missing " + key);
            return value;
        }

        private static DateTime ReadStart(Dictionary<string, string> values, string fileName)
        {
            DateTime start;
            if (!DateTime.TryParseExact(Required(values, "start", fileName), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                throw Malformed(fileName, "start is not yyyy-MM-dd HH:mm:ss: " + values["start"]);
            return start;
        }

        private static double ReadNumber(Dictionary<string, string> values, string key, string fileName)
        {
            double number;
            if (!double.TryParse(Required(values, key, fileName), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                throw Malformed(fileName, key + " is not a number: " + values[key]);
            return number;
        }

        private static int ReadCount(Dictionary<string, string> values, string fileName)
        {
            int count;
            if (!int.TryParse(Required(values, "count", fileName), NumberStyles.None, CultureInfo.InvariantCulture, out count))
                throw Malformed(fileName, "count is not an integer: " + values["count"]);
            return count;
        }

        private static InvalidDataException Malformed(string fileName, string reason)
        {
            return new InvalidDataException(string.Format("Not a valid time-series file '{0}': {1}", fileName, reason));
        }

        private class TemporalAxis : IDfsTemporalAxis
        {
            public TimeAxisType TimeAxisType { get; set; }
            public eumUnit TimeUnit { get; set; }
        }

        private sealed class EqCalendarAxis : TemporalAxis, IDfsEqCalendarAxis
        {
            public DateTime StartDateTime { get; set; }
            public double TimeStep { get; set; }
            public int NumberOfTimeSteps { get; set; }
        }

        private sealed class NonEqCalendarAxis : TemporalAxis, IDfsNonEqCalendarAxis
        {
            public DateTime StartDateTime { get; set; }
            public double TimeSpan { get; set; }
        }

        /// <summary>The whole file is read on open, so Close has nothing to release.</summary>
        private sealed class DfsFile : IDfsFile, IDfsFileInfo
        {
            public DfsFile(IDfsTemporalAxis timeAxis)
            {
                TimeAxis = timeAxis;
            }

            public IDfsTemporalAxis TimeAxis { get; private set; }

            public IDfsFileInfo FileInfo
            {
                get { return this; }
            }

            public void Close()
            {
            }
        }
    }
}
