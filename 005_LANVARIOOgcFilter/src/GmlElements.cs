/*
 * Holds local names of the GML elements Gml3Writer writes; the private constructor leaves only the
 * constants for use.
 */
namespace LANVARIO.Ogc.Filter
{
	internal sealed class GmlElements
	{
	    public const string BOUNDED_BY = "boundedBy";
        public const string COORDINATES = "coordinates";
        public const string ENVELOPE = "Envelope";
        public const string LOWER_CORNER = "lowerCorner";
        public const string NULL = "Null";
        public const string UPPER_CORNER = "upperCorner";

	    private GmlElements() {}
	}
}
