// Stand-in for LANVARIO.Ogc.Csw.ElementSetType of the maker's OGC library (no registry serves it):
// the CSW element set names a record can be requested in.
namespace LANVARIO.Ogc.Csw
{
    /// <summary>
    /// CSW 2.0.2 element set names; ToString gives the name as it goes on the wire.
    /// </summary>
    public enum ElementSetType
    {
        brief,
        summary,
        full
    }
}
