/*
 * Lays out children top to bottom in columns, and each new column starts at the right edge of the
 * widest child in the one before. In BestFit mode, measuring is left to WrapPanel, and arranging
 * starts a new column whenever the next child would pass the final height. In FixedColumns mode,
 * SetColumnArrangement fills a ColumnSpreader with how many children each column holds, and the
 * measure and arrange passes walk those same counts. ColumnCount reports the columns found by the
 * last arrange pass, so it reads 0 until one has run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Arrangement for children
    /// </summary>
    public enum ColumnArrangement
    {
        BestFit = 0,
        FixedColumns = 2,
    }

    /// <summary>
    /// A panel that stacks children vertically until it needs to wrap onto the next column and so on.
    /// specifically written to layout the LegendFramePropertiesDialog
    /// </summary>
    ///
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class ColumnPanel : WrapPanel
    {

        #region Overidden Methods
        protected override Size MeasureOverride(Size constraint)
        {
            // Each child is measured against the full constraint so its DesiredSize is ready for
            // the custom arrange, but the panel reports WrapPanel's own measured size.
            if(ColumnArrangement == ColumnArrangement.BestFit)
            {
                foreach (UIElement child in Children)
                {
                    child.Measure(constraint);
                }
                return base.MeasureOverride(constraint);
            }

            return MeasureOverrideBasedOnColumns(constraint);
        }


        protected override Size ArrangeOverride(Size finalSize)
        {
            // if not doing anything fancy, then just pass through
            if(ColumnArrangement == ColumnArrangement.BestFit)
            {
                // point is the top-left corner for the next child, and maxWidth is the widest
                // child in the current column, which becomes the step to the right on a wrap.
                var point = new Point(0, 0);
                int childCount = 0;
                double maxWidth = 0;
                // The base arrange runs first, but the loop below arranges every child again, and
                // those later positions are the ones that take effect.
                base.ArrangeOverride(finalSize);
                _colCountAfterArrange = 1;
                foreach (UIElement child in Children)
                {
                    child.Arrange(new Rect(point, new Point(point.X + child.DesiredSize.Width, point.Y + child.DesiredSize.Height)));
                    if (child.DesiredSize.Width > maxWidth)
                    {
                        maxWidth = child.DesiredSize.Width;
                    }
                    point.Y += child.DesiredSize.Height;
                    if (childCount + 1 < Children.Count)
                    {
                        // This looks ahead to the next child. With a height of 100 and children 40
                        // tall, Y reaches 80 after two children, and 80 + 40 > 100, so the third
                        // starts a new column. A child taller than the panel still gets placed,
                        // alone at the top of its column.
                        if (point.Y + Children[childCount + 1].DesiredSize.Height > finalSize.Height)
                        {
                            point.Y = 0;
                            point.X += maxWidth;
                            maxWidth = 0;
                            _colCountAfterArrange++;
                        }
                    }
                    childCount++;
                }

                return finalSize;
            }

            return ArrangeOverrideBasedOnColumns(finalSize);
        }
        #endregion

        #region Methods
        /// <summary>
        /// A FixedColumns request with numColumns &lt;= 0 is ignored, so the mode and the counts
        /// stay as they were. Any other mode resets the panel to BestFit and clears the counts.
        /// </summary>
        public void SetColumnArrangement(ColumnArrangement mode, int numColumns, int numVisibleItems)
        {
            switch (mode)
            {
                case ColumnArrangement.FixedColumns:
                    if (numColumns > 0)
                    {
                        ColumnArrangement = mode;
                        // The counts are spread as evenly as possible. For 7 items in 3 columns
                        // the result is [3,3,1]. If numVisibleItems <= 0, the spreader returns
                        // early and keeps its old counts.
                        _columnSpreader.SpreadItems(numVisibleItems, numColumns);
                    }
                    break;
                default:
                    ColumnArrangement = ColumnArrangement.BestFit;
                    _columnSpreader.Clear();
                    break;
            }
        }

        public Size MeasureDesiredSize()
        {
            // Only FixedColumns yields a real size, measured with no limits. BestFit returns NaN
            // for both dimensions, so callers must test for it.
            return ColumnArrangement == ColumnArrangement.FixedColumns ? MeasureOverrideBasedOnColumns(new Size(double.PositiveInfinity, double.PositiveInfinity)) :
                                                                         new Size(double.NaN, double.NaN);                                                                       
        }
        #endregion

        protected Size MeasureOverrideBasedOnColumns(Size constraint)
        {
            // This is the spreader's own live list. An empty list gives a zero size.
            List<int> colCounts = _columnSpreader.ColumnBins;
            if (colCounts.Count <= 0)
            {
                return new Size(0, 0);
            }

            var point = new Point(0,0);
            double maxWidth = 0;

            int colCountIndex = 0;
            int colCount = colCounts[colCountIndex];
            var panelSize = new Size();
            foreach (UIElement child in Children)
            {
                child.Measure(constraint);
                if (child.DesiredSize.Width > maxWidth)
                {
                    maxWidth = child.DesiredSize.Width;
                }
                point.Y += child.DesiredSize.Height;
                // panelSize tracks the rightmost edge reached and the tallest column.
                panelSize.Width = Math.Max(panelSize.Width, point.X + child.DesiredSize.Width);
                panelSize.Height = Math.Max(panelSize.Height, point.Y);

                // When the current column's count runs out, the next child starts one column to
                // the right. After the last count has run out, colCount goes negative, so any
                // further children stack in one extra column.
                if (--colCount == 0)
                {
                    point.Y = 0;
                    point.X += maxWidth;
                    maxWidth = 0;
                    colCountIndex++;
                    if (colCountIndex < colCounts.Count)
                    {
                        colCount = colCounts[colCountIndex];
                    }
                }
            }

            return panelSize;
        }

        protected Size ArrangeOverrideBasedOnColumns( Size finalSize)
        {
            // The base arrange runs first, and the loop then overrides it by arranging every child
            // again.
            base.ArrangeOverride(finalSize);

            List<int> colCounts = _columnSpreader.ColumnBins;
            if (colCounts.Count <= 0)
            {
                return finalSize;
            }

            var point = new Point(0, 0);
            double maxWidth = 0;

            int colCountIndex = 0;
            int colCount = colCounts[colCountIndex];
            var panelSize = new Size();
            foreach (UIElement child in Children)
            {
                child.Arrange(new Rect(point, new Point(point.X + child.DesiredSize.Width, point.Y + child.DesiredSize.Height)));
                if (child.DesiredSize.Width > maxWidth)
                {
                    maxWidth = child.DesiredSize.Width;
                }
                point.Y += child.DesiredSize.Height;
                panelSize.Width = Math.Max(panelSize.Width, point.X + child.DesiredSize.Width);
                panelSize.Height = Math.Max(panelSize.Height, point.Y);

                if (--colCount == 0)
                {
                    point.Y = 0;
                    point.X += maxWidth;
                    maxWidth = 0;
                    colCountIndex++;
                    if (colCountIndex < colCounts.Count)
                    {
                        colCount = colCounts[colCountIndex];
                    }
                }
            }

            // This is the number of counts, not the number of columns that actually hold children.
            _colCountAfterArrange = colCounts.Count;

            return panelSize;
        }

        #region Instance Members
        public int ColumnCount
        {
            get {  return _colCountAfterArrange; }
        }

        public ColumnArrangement ColumnArrangement { get; set; }

        private int _colCountAfterArrange;
        private readonly ColumnSpreader _columnSpreader = new ColumnSpreader();
        #endregion
    }
}
