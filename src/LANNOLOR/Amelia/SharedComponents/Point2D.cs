using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// A map position (X, Y) in the user's coordinate unit. Commands keep points as data members,
    /// so the type is a data contract; two points are equal when both coordinates are equal.
    /// </summary>
    [DataContract(Name = "Point2D", Namespace = "LANNOLOR.Amelia.SharedComponents")]
    public class Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        [DataMember]
        public double X { get; set; }

        [DataMember]
        public double Y { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Point2D;
            return other != null && X.Equals(other.X) && Y.Equals(other.Y);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() * 397 ^ Y.GetHashCode();
        }
    }
}
