using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.MapView.Interface.Services
{
    /// <summary>
    /// Read access to the shell's map view.
    /// </summary>
    public interface IMapViewAccessor
    {
        /// <summary>
        /// The area the map currently shows, in map coordinates.
        /// </summary>
        Rectangle CurrentMapExtent { get; }
    }
}
