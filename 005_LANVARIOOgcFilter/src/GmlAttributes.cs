/*
 * Holds GML attribute names as constants; Gml3Writer uses SRS_NAME, and the private constructor
 * blocks instances.
 */
namespace LANVARIO.Ogc.Filter
{
	internal sealed class GmlAttributes
	{
        public const string CODE_SPACE = "codeSpace";
        public const string CS = "cs";
        public const string DECIMAL = "decimal";
	    public const string SRS_NAME = "srsName";
        public const string TS = "ts";

		private GmlAttributes() {}
	}
}
