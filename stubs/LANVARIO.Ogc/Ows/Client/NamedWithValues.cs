// Stand-in for LANVARIO.Ogc.Ows.Client.NamedWithValues of the maker's OGC library (no registry
// serves it): a named capability entry with its list of values, such as a catalog's supported
// ISO queryables.
using System.Collections.Generic;

namespace LANVARIO.Ogc.Ows.Client
{
    /// <summary>
    /// The values a service reports for one named capability entry.
    /// </summary>
    public class NamedWithValues
    {
        public NamedWithValues()
        {
            Values = new List<string>();
        }

        public List<string> Values { get; set; }
    }
}
