using System;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace LANVARIO.Ogc.Filter
{
    /// <summary>
    /// A point with double coordinates, as DRect and Gml3Writer use it.
    /// </summary>
    [Serializable()]
    internal struct DPoint
    {
        internal DPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        internal double X { get; set; }

        internal double Y { get; set; }
    }
}
