/*
 * Holds an axis-aligned rectangle as two corner points in doubles, kept with x1 <= x2 and y1 <= y2
 * by Sort, which each of the four declared constructors calls. A bounding box is grown by starting
 * from InitRectForMerging and calling MergeRects or MergeWithPoint, which widen the extremes with
 * Math.Min and Math.Max. It is read back through DefiningPoints, Corners, Center, Width or Height.
 * Gml3Writer uses DefiningPoints for the corner elements, and Width and Height to choose between
 * an envelope and a null bound.
 */
using System;


namespace LANVARIO.Ogc.Filter
{
    [Serializable()]
    internal struct DRect
    {
        /// <summary>
        /// The fields are internal and writable, so code in the assembly can break the order Sort
        /// sets up; the inclusion tests and PublishCorners assume that order holds.
        /// </summary>
        internal double x1;
        internal double y1;
        internal double x2;
        internal double y2;

        #region Constructors
        private DRect(DRect rect)
        {
            x1 = rect.x1;
            y1 = rect.y1;
            x2 = rect.x2;
            y2 = rect.y2;

            Sort();
        }

        internal DRect(DPoint pnt1, DPoint pnt2)
        {
            x1 = pnt1.X;
            y1 = pnt1.Y;
            x2 = pnt2.X;
            y2 = pnt2.Y;

            Sort();
        }

        internal DRect(double x1Value, double y1Value, double x2Value, double y2Value)
        {
            x1 = x1Value;
            y1 = y1Value;
            x2 = x2Value;
            y2 = y2Value;

            Sort();
        }

        /// <summary>
        /// Builds a rectangle centred on pnt reaching dx and dy to either side; pnt (5,5), dx 2, dy
        /// 3 gives (3,2)-(7,8), and a negative dx is put back in order by Sort.
        /// </summary>
        private DRect(DPoint pnt, double dx, double dy)
        {
            x1 = pnt.X - dx;
            y1 = pnt.Y - dy;
            x2 = pnt.X + dx;
            y2 = pnt.Y + dy;

            Sort();
        }
        #endregion

        /// <summary>
        /// Fills the first four slots of the given array in the same corner order as Corners.
        /// </summary>
        internal void GetCornersOfRect(DPoint[] points)
        {
            if (points == null || points.Length < 4)
            {
                points = new DPoint[4];
            }
            points[0].X = points[1].X = x1;
            points[2].X = points[3].X = x2;
            points[0].Y = points[3].Y = y1;
            points[1].Y = points[2].Y = y2;
        }

        #region DRect merges
        /// <summary>
        /// This sets up inverted extremes so that the first merge takes the merged values as they
        /// are. The fields are set by InitForMerging, not by a constructor, whose Sort would swap
        /// them.
        /// </summary>
        internal static void InitRectForMerging(out DRect rect)
        {
            rect = new DRect();
            rect.InitForMerging();
        }

        private void MergeRectWithPoint(DPoint Pnt)
        {
            // Finds bounding rectangle that encompasses both original rectangle and Pnt
            x1 = Math.Min(x1, Pnt.X);
            y1 = Math.Min(y1, Pnt.Y);
            x2 = Math.Max(x2, Pnt.X);
            y2 = Math.Max(y2, Pnt.Y);
        }

        /// <summary>
        /// For (0,0)-(2,2) merged with (1,-1)-(3,1) the result is (0,-1)-(3,2); no Sort is needed
        /// because min and max keep the order.
        /// </summary>
        internal void MergeRects(DRect rect)
        {
            // Finds bounding rectangle that encompasses both original rectangle and Rect
            x1 = Math.Min(x1, rect.x1);
            y1 = Math.Min(y1, rect.y1);
            x2 = Math.Max(x2, rect.x2);
            y2 = Math.Max(y2, rect.y2);
        }
        #endregion

        /// <summary>
        /// Returns the minimum corner first and the maximum corner second when the fields are
        /// sorted.
        /// </summary>
        internal DPoint[] DefiningPoints()
        {
            DPoint[] points = new DPoint[2];
            points[0].X = x1;
            points[0].Y = y1;
            points[1].X = x2;
            points[1].Y = y2;
            return points;
        }

        /// <summary>
        /// Corners run (x1,y1), (x1,y2), (x2,y2), (x2,y1), walking the outline without crossing it.
        /// </summary>
        internal DPoint[] Corners()
        {
            DPoint[] points = new DPoint[4];
            points[0].X = points[1].X = x1;
            points[2].X = points[3].X = x2;
            points[0].Y = points[3].Y = y1;
            points[1].Y = points[2].Y = y2;
            return points;
        }

        internal DPoint Center()
        {
            return new DPoint((x1 + x2) * 0.5, (y1 + y2) * 0.5);
        }

        /// <summary>
        /// Math.Abs keeps the result non-negative even if the fields were set out of order
        /// directly.
        /// </summary>
        internal double Width()
        {
            return Math.Abs(x2 - x1);
        }

        internal double Height()
        {
            return Math.Abs(y2 - y1);
        }

        #region DRect Inclusion
        /// <summary>
        /// Bounds are inclusive, so a point on an edge counts as inside.
        /// </summary>
        private bool PointInRect(DPoint Pnt)
        {
            return (Pnt.X >= x1 && Pnt.X <= x2 && Pnt.Y >= y1 && Pnt.Y <= y2);
        }

        /// <summary>
        /// Tests whether this rectangle lies inside rect, not the reverse.
        /// </summary>
        private bool RectInRect(DRect rect)
        {
            return (x1 >= rect.x1 && x2 <= rect.x2 && y1 >= rect.y1 && y2 <= rect.y2);
        }

        /// <summary>
        /// Rectangles that only share an edge or a corner count as overlapping.
        /// </summary>
        private bool RectOverlapsRect(DRect rect)
        {
            return (x1 <= rect.x2 && x2 >= rect.x1 && y1 <= rect.y2 && y2 >= rect.y1);
        }
        #endregion

        #region Rect operations
        /// <summary>
        /// Swaps each axis on its own; (4,1,2,3) becomes (2,1,4,3).
        /// </summary>
        internal void Sort()
        {
            double dtemp;

            if (x1 > x2)
            {
                dtemp = x1;
                x1 = x2;
                x2 = dtemp;
            }

            if (y1 > y2)
            {
                dtemp = y1;
                y1 = y2;
                y2 = dtemp;
            }
        }

        internal void MergeWithPoint(DPoint point)
        {
            x1 = Math.Min(x1, point.X);
            y1 = Math.Min(y1, point.Y);
            x2 = Math.Max(x2, point.X);
            y2 = Math.Max(y2, point.Y);
        }

        internal void InitForMerging()
        {
            x1 = double.MaxValue;
            y1 = double.MaxValue;
            x2 = double.MinValue;
            y2 = double.MinValue;
        }
        #endregion

        #region Equals, comparison and hashing operators
        public override string ToString()
        {
            return "{x1=" + x1 + ",y1=" + y1 + ",x2=" + x2 + ",y2=" + y2 + "}";
        }

        /// <summary>
        /// Coordinates are compared exactly, so values that differ only by rounding are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj.GetType() == typeof(DRect))
            {
                DRect drect = (DRect)obj;
                return (x1 == drect.x1 && y1 == drect.y1 && x2 == drect.x2 && y2 == drect.y2);
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            return x1.GetHashCode() ^ y1.GetHashCode() ^ x2.GetHashCode() ^ y2.GetHashCode();
        }

        public static bool operator ==(DRect lhs, DRect rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(DRect lhs, DRect rhs)
        {
            return !lhs.Equals(rhs);
        }
        #endregion
    }
}
