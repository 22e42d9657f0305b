/*
 * Holds the four parts of a version number as string constants: major 2, minor 5, build 0 and
 * revision 6.
 */
namespace LANVARIO.CatalogBrowser
{
    internal class AssemblyVersionInfo
    {
        public const string MajorVersion = "2";
        public const string MinorVersion = "5";
        public const string BuildNumber = "0";
        public const string Revision = "6";
    }
}
