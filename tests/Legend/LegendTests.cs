/*
 * Tests legend helpers. ColumnSpreader splits a row count over columns and keeps its last
 * successful result in ColumnBins. An internal zoom value formats its level as text for the
 * current culture. SwatchHelper stacks a line swatch and a region swatch into one centred bitmap.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;
using TeltaTro.MelsaNex.Controls;
using Xunit;

namespace Tests.Legend
{
    public class LegendTests
    {
        [Theory]
        [InlineData(11, 4, new[] { 3, 3, 3, 2 })]
        [InlineData(5, 4, new[] { 2, 1, 1, 1 })]
        [InlineData(8, 4, new[] { 2, 2, 2, 2 })]
        [InlineData(2, 5, new[] { 1, 1 })]
        public void RowsAreSpreadOverColumns(int rows, int columns, int[] bins)
        {
            var spreader = new ColumnSpreader();
            Assert.Equal(bins, spreader.SpreadItems(rows, columns));
            Assert.Equal(bins, spreader.ColumnBins);
        }

        [Fact]
        public void NoRowsOrColumnsKeepTheEarlierBins()
        {
            var spreader = new ColumnSpreader();
            spreader.SpreadItems(3, 2);
            // Zero rows or zero columns return null and leave ColumnBins as the earlier 3-over-2
            // call set it.
            Assert.Null(spreader.SpreadItems(0, 2));
            Assert.Null(spreader.SpreadItems(3, 0));
            Assert.Equal(new[] { 2, 1 }, spreader.ColumnBins);
        }

        [Fact]
        public void ZoomTextInEnglishHasNoSpaceBeforePercent()
        {
            // ZoomValue is internal to the designer, so it is reached by reflection.
            var type = typeof(ColumnSpreader).Assembly.GetType("TeltaTro.MelsaNex.Controls.ZoomValue");
            // Passing true lets Activator use a non-public constructor.
            object zoomValue = System.Activator.CreateInstance(type, true);
            type.GetProperty("ZoomLevel").SetValue(zoomValue, 1250.4);
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // 1250.4 is rounded to a whole number and written with en-US digit grouping as
                // "1,250%", with no space before the percent sign.
                Assert.Equal("1,250%", type.GetProperty("ZoomLevelText").GetValue(zoomValue));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CollectionSwatchStacksTheStylesCentred()
        {
            using (var line = new Bitmap(4, 2))
            using (var region = new Bitmap(8, 3))
            {
                FillBitmap(line, Color.Red);
                FillBitmap(region, Color.Blue);
                // The 4 by 2 line swatch sits centred on top of the 8 by 3 region. The result is 8
                // wide and 2 + 3 = 5 high. The line covers columns 2 to 5 of rows 0 and 1, with
                // transparent pixels either side, and the region fills from row 2.
                using (Bitmap swatch = SwatchHelper.CreateCollectionStyleSwatch(null, line, region))
                {
                    Assert.Equal(new Size(8, 5), swatch.Size);
                    Assert.Equal(Color.Red.ToArgb(), swatch.GetPixel(2, 0).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), swatch.GetPixel(5, 1).ToArgb());
                    Assert.Equal(0, swatch.GetPixel(1, 0).A);
                    Assert.Equal(0, swatch.GetPixel(6, 1).A);
                    Assert.Equal(Color.Blue.ToArgb(), swatch.GetPixel(0, 2).ToArgb());
                }
            }
            // With no swatches at all the helper returns null instead of an empty bitmap.
            Assert.Null(SwatchHelper.CreateCollectionStyleSwatch(null, null, null));
        }

        private static void FillBitmap(Bitmap bitmap, Color color)
        {
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    bitmap.SetPixel(x, y, color);
        }
    }
}
