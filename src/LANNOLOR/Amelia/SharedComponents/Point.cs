namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// A map position. The module only names this type in a using alias; positions are passed
    /// around as <see cref="Point2D"/>.
    /// </summary>
    public class Point
    {
    }
}
