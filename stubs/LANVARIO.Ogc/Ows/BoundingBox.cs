// Stand-in for LANVARIO.Ogc.Ows.BoundingBox of the maker's OGC library (no registry serves it):
// a geographic box given by its four bounds, as the schema viewers build it from a record.
namespace LANVARIO.Ogc.Ows
{
    /// <summary>
    /// Bounding box in decimal degrees: west and east longitudes, south and north latitudes.
    /// </summary>
    public class BoundingBox
    {
        public BoundingBox(double west, double south, double east, double north)
        {
            West = west;
            South = south;
            East = east;
            North = north;
        }

        public double West { get; private set; }

        public double South { get; private set; }

        public double East { get; private set; }

        public double North { get; private set; }
    }
}
