/*
 * Holds the gml prefix and namespace URI Gml3Writer writes under.
 */
namespace LANVARIO.Ogc.Filter
{
	internal sealed class GmlUtilities
	{
		public const string DEFAULT_GML_PREFIX = "gml";
		public const string GML_NAMESPACE_URI = "http://www.opengis.net/gml";

		private GmlUtilities() {}

	}

}
