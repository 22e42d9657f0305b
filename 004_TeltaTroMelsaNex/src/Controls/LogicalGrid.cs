/*
 * Maps client coordinates onto a square grid whose cell size is Increment. Points before Origin
 * are clamped and then snapped down to the nearest grid line. The grid stores SnapEnabled and
 * Display but never reads them.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Controls
{
    public class LogicalGrid
    {
        public static readonly int MinIncrement = 5;
        public static readonly int MaxIncrement = 32767;

        public LogicalGrid(int size)
        {
            SnapEnabled = false;
            Increment = size;
        }

        private int _increment;
        private bool _display = true;
        private Point _origin = new Point(0, 0);
        private Brush _gridLinesBrush = SystemColors.WindowBrush;

        public Point Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        public bool SnapEnabled { get; set; }

        public bool Display
        {
            get { return _display; }
            set { _display = value; }
        }

        public int Increment
        {
            get { return _increment; }
            // Out-of-range sizes fall back to MinIncrement rather than to the nearest bound, so
            // both 2 and 40000 become 5.
            set { _increment = (value >= MinIncrement && value <= MaxIncrement ? value : MinIncrement); }
        }

        public Brush GridLinesBrush
        {
            get { return _gridLinesBrush; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(@"value", @"LogicalGrid.GridLinesBrush");
                _gridLinesBrush = value;
            }
        }

        protected double ClipX(double x)
        {
            return (x < _origin.X ? _origin.X : x);
        }

        protected double ClipY(double y)
        {
            return (y < _origin.Y ? _origin.Y : y);
        }

        /// <summary>
        /// Gives a tile index, not a position: with Increment 10, x 27 gives floor(2.7) = 2, and x
        /// -3 under a zero origin clips to 0 first.
        /// </summary>
        public double TileX(double x)
        {
            return Math.Floor(ClipX(x) / _increment);
        }

        public double TileY(double y)
        {
            return Math.Floor(ClipY(y) / _increment);
        }

        public double TileXToClient(double x)
        {
            return ClipX(x) * _increment;
        }

        public double TileYToClient(double y)
        {
            return ClipY(y) * _increment;
        }

        /// <summary>
        /// Snapping is measured from zero, not from Origin: with Origin.X 12 and Increment 10, x 5
        /// clips to 12 and then snaps to 10.
        /// </summary>
        public void SnapToGrid(ref double x, ref double y)
        {
            x = TileX(x) * _increment;
            y = TileY(y) * _increment;
        }
    }
}
