using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A table of polygons (catchments, pump stations) whose position is the polygon's centroid
    /// and to which connection lines are attached.
    /// </summary>
    public interface IMUPolygonBasedTable : IMUGeomTable
    {
        void SetPosition(string muid, Point2D p);
    }
}
