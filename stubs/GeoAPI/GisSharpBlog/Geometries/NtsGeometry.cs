// Stand-in for the older NetTopologySuite (GisSharpBlog namespace): the GeoAPI geometry
// interfaces implemented over NetTopologySuite 2.x geometries, which do all geometric work.
// The older API handed out a geometry's own coordinate array and let callers replace
// vertices in it (then call GeometryChanged); the adapter keeps such an array per geometry
// and writes replaced vertices back into the NTS geometry before the geometry is used.
using System;
using GeoAPI.Geometries;
using Nts = NetTopologySuite.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    internal class NtsGeometry : IGeometry
    {
        private readonly Nts.Geometry _geometry;

        // The array handed out by Coordinates, and the vertex objects it held when it was
        // last written back; an element that is no longer the same object was replaced.
        private ICoordinate[] _coordinates;
        private ICoordinate[] _written;

        internal NtsGeometry(Nts.Geometry geometry)
        {
            _geometry = geometry ?? throw new ArgumentNullException(nameof(geometry));
        }

        /// <summary>Wraps an NTS geometry in the adapter matching its kind; null stays null.</summary>
        internal static IGeometry Wrap(Nts.Geometry geometry)
        {
            switch (geometry)
            {
                case null:
                    return null;
                case Nts.Point point:
                    return new NtsPoint(point);
                case Nts.LinearRing ring:
                    return new NtsLinearRing(ring);
                case Nts.LineString line:
                    return new NtsLineString(line);
                case Nts.Polygon polygon:
                    return new NtsPolygon(polygon);
                default:
                    return new NtsGeometry(geometry);
            }
        }

        /// <summary>The NTS geometry behind a GeoAPI geometry made by this stand-in.</summary>
        internal static Nts.Geometry ToNts(IGeometry geometry)
        {
            if (geometry == null)
                throw new ArgumentNullException(nameof(geometry));
            var adapter = geometry as NtsGeometry;
            if (adapter == null)
                throw new ArgumentException("The geometry was not created by GeometryFactory or WKBReader.", nameof(geometry));
            return adapter.Geometry;
        }

        internal static Nts.Coordinate[] ToNts(ICoordinate[] coordinates)
        {
            if (coordinates == null)
                return null;
            var result = new Nts.Coordinate[coordinates.Length];
            for (int i = 0; i < coordinates.Length; i++)
                result[i] = new Nts.Coordinate(coordinates[i].X, coordinates[i].Y);
            return result;
        }

        /// <summary>The NTS geometry, with the vertices replaced in Coordinates written in.</summary>
        internal Nts.Geometry Geometry
        {
            get
            {
                if (WriteBackCoordinates())
                    _geometry.GeometryChanged();
                return _geometry;
            }
        }

        public ICoordinate[] Coordinates
        {
            get
            {
                if (_coordinates == null)
                {
                    Nts.Coordinate[] source = _geometry.Coordinates;
                    var coordinates = new ICoordinate[source.Length];
                    for (int i = 0; i < source.Length; i++)
                        coordinates[i] = new Coordinate(source[i].X, source[i].Y);
                    _written = (ICoordinate[])coordinates.Clone();
                    _coordinates = coordinates;
                }
                return _coordinates;
            }
        }

        public bool IsEmpty => _geometry.IsEmpty;

        public double Area => Geometry.Area;

        public double Length => Geometry.Length;

        public IPoint Centroid
        {
            get
            {
                Nts.Geometry geometry = Geometry;
                return geometry.IsEmpty ? null : new NtsPoint(geometry.Centroid);
            }
        }

        public IEnvelope EnvelopeInternal => new NtsEnvelope(Geometry.EnvelopeInternal);

        public object Clone()
        {
            return Wrap(Geometry.Copy());
        }

        public void GeometryChanged()
        {
            WriteBackCoordinates();
            _geometry.GeometryChanged();
        }

        /// <summary>
        /// Writes the vertices replaced in Coordinates into the NTS geometry's coordinate
        /// sequences (X and Y; any Z stays). Returns true when a vertex changed.
        /// </summary>
        private bool WriteBackCoordinates()
        {
            if (_coordinates == null)
                return false;
            var filter = new WriteBackFilter(_coordinates, _written);
            // Apply visits the sequences in the order of Geometry.Coordinates.
            _geometry.Apply(filter);
            return filter.Changed;
        }

        private sealed class WriteBackFilter : Nts.ICoordinateSequenceFilter
        {
            private readonly ICoordinate[] _current;
            private readonly ICoordinate[] _written;
            private int _index;

            public WriteBackFilter(ICoordinate[] current, ICoordinate[] written)
            {
                _current = current;
                _written = written;
            }

            public bool Changed { get; private set; }

            public bool Done => _index >= _current.Length;

            // Apply calls the geometry's GeometryChanged itself when this is true.
            public bool GeometryChanged => Changed;

            public void Filter(Nts.CoordinateSequence seq, int i)
            {
                ICoordinate vertex = _current[_index];
                if (!ReferenceEquals(vertex, _written[_index]))
                {
                    seq.SetX(i, vertex.X);
                    seq.SetY(i, vertex.Y);
                    _written[_index] = vertex;
                    Changed = true;
                }
                _index++;
            }
        }
    }

    internal sealed class NtsPoint : NtsGeometry, IPoint
    {
        internal NtsPoint(Nts.Point point) : base(point)
        {
        }

        public double X
        {
            get => ((Nts.Point)Geometry).X;
            set => Coordinates[0] = new Coordinate(value, Y);
        }

        public double Y
        {
            get => ((Nts.Point)Geometry).Y;
            set => Coordinates[0] = new Coordinate(X, value);
        }

        /// <summary>The point's vertex, or null for an empty point.</summary>
        public ICoordinate Coordinate => Coordinates.Length == 0 ? null : Coordinates[0];
    }

    internal class NtsLineString : NtsGeometry, ILineString
    {
        internal NtsLineString(Nts.LineString line) : base(line)
        {
        }

        public int NumPoints => Coordinates.Length;
    }

    internal sealed class NtsLinearRing : NtsLineString, ILinearRing
    {
        internal NtsLinearRing(Nts.LinearRing ring) : base(ring)
        {
        }
    }

    internal sealed class NtsPolygon : NtsGeometry, IPolygon
    {
        private readonly Nts.Polygon _polygon;
        private NtsLinearRing _shell;

        internal NtsPolygon(Nts.Polygon polygon) : base(polygon)
        {
            _polygon = polygon;
        }

        /// <summary>The exterior ring, for reading; made once, as callers read it in loops.</summary>
        public ILinearRing Shell => _shell ?? (_shell = new NtsLinearRing((Nts.LinearRing)_polygon.Shell));

        public ILinearRing[] Holes => Array.ConvertAll(_polygon.Holes, hole => (ILinearRing)new NtsLinearRing((Nts.LinearRing)hole));
    }

    internal sealed class NtsEnvelope : IEnvelope
    {
        private readonly Nts.Envelope _envelope;

        internal NtsEnvelope(Nts.Envelope envelope)
        {
            _envelope = envelope;
        }

        public double Width => _envelope.Width;

        public double Height => _envelope.Height;
    }
}
