namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// Numeric helpers.
    /// </summary>
    public static class MathBasics
    {
        private const double AbsoluteTolerance = 1e-6;
        private const double RelativeTolerance = 1e-12;

        /// <summary>
        /// True when the two values differ by no more than rounding noise: 1e-6 absolute, or
        /// 1e-12 of the larger magnitude for large values. Two nulls are equal; a null and a
        /// value are not.
        /// </summary>
        public static bool CloseEnoughAsEqual(double? a, double? b)
        {
            if (!a.HasValue || !b.HasValue)
                return !a.HasValue && !b.HasValue;
            double difference = System.Math.Abs(a.Value - b.Value);
            return difference <= AbsoluteTolerance
                || difference <= RelativeTolerance * System.Math.Max(System.Math.Abs(a.Value), System.Math.Abs(b.Value));
        }
    }
}
