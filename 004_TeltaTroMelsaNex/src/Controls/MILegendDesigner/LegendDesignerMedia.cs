/*
 * Produces a printable or exportable picture of the legend designer. The visible designer items
 * are copied onto a new off-screen canvas through visual brushes, placed at their designer
 * positions and shifted to match the current scroll position. BeginTiling hands that canvas back
 * as a Visual, while RenderAsBitmap renders it into a RenderTargetBitmap at the requested size and
 * resolution. Both return null when the view is not a LegendDesignerControl, and EndTiling has
 * nothing to undo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TeltaTro.MelsaNex.Base;

using ILegendDesignerView = TeltaTro.MelsaNex.Controls.ILegendDesignerView;

namespace TeltaTro.MelsaNex.Controls.MILegendDesigner
{
    public class LegendDesignerMedia
    {
        /// <summary>
        /// The reported bitmap size simply echoes the requested width and height, while the canvas
        /// itself keeps the designer canvas size.
        /// </summary>
        public static System.Windows.Media.Visual BeginTiling(ILegendDesignerView view, double width,  double height,
                                                              double hRes,              double vRes,
                                                              double scale,    
                                                              out double bitmapWidth,   out double bitmapHeight)
        {
            System.Windows.Media.Visual result = null;
            bitmapWidth = bitmapHeight = 0;

            LegendDesignerControl legendDesignerControl = view as LegendDesignerControl;
            try
            {
                // Throwing and catching locally works as an early exit, so a view of another type
                // yields a null visual and zero bitmap sizes.
                if (legendDesignerControl == null)
                    throw new ApplicationException();
                result = CreateCanvasForPrintOrExport(legendDesignerControl);

                // For now, set the bitmap width to the request width. For now, a full legend designer window
                // is printed, hence the requested print size is appropriate.
                bitmapWidth = width;
                bitmapHeight = height;
            }
            catch (ApplicationException)
            {
            }

            return result;
        }

        /// <summary>
        /// Creates a brush for printing or exporting, ie if there is scrolling, this method
        /// creates a visual brush that represents the full area of the wrapped scrolled content presenter
        /// and that is then scrolled to the original position at the origin. The calling method should set
        /// the size of the canvas
        /// </summary>
        private static Canvas CreateCanvasForPrintOrExport(LegendDesignerControl legendDesignerControl)
        {
            // Content must be a non-null FrameworkElement for anything to be built, although the
            // picture is then assembled from the designer canvas children rather than from that
            // content.
            object content = legendDesignerControl.Content;

            if (content == null)
                return null;

            FrameworkElement dialogContentCanvas = content as FrameworkElement;

            if (dialogContentCanvas == null)
                return null;

            double horizontalScrollOffset;
            double verticalScrollOffset;

            GetScrollOffsets(legendDesignerControl, out horizontalScrollOffset, out verticalScrollOffset);

            // The transparent background keeps the areas between rows clear, and the size matches
            // the designer canvas's laid-out size.
            Canvas compoundCanvas = new Canvas
                                            {
                                                Background = new SolidColorBrush(Colors.Transparent),
                                                Width = legendDesignerControl._designerCanvas.ActualWidth,
                                                Height = legendDesignerControl._designerCanvas.ActualHeight
                                            };

            // Hidden items and items whose content is not a LegendControl are left out; each
            // remaining row becomes a brush-filled canvas at the same Left and Top as its designer
            // item.
            foreach (DesignerItem di in legendDesignerControl._designerCanvas.Children)
            {
                if (di.Visibility != Visibility.Visible)
                    continue;
                LegendControl legendDesignerRow = di.Content as LegendControl;
                if (legendDesignerRow == null)
                    continue;
                Canvas visualBrushCanvas = CreateCanvasFromFrameworkElement(legendDesignerRow);
                Canvas.SetLeft(visualBrushCanvas, Canvas.GetLeft(di));
                Canvas.SetTop(visualBrushCanvas, Canvas.GetTop(di));
                compoundCanvas.Children.Add(visualBrushCanvas);
            }

            // Force measurement on the compound Canvas
            compoundCanvas.Measure(new Size(legendDesignerControl._designerCanvas.ActualWidth, legendDesignerControl._designerCanvas.ActualHeight));
            // The new canvas is not in any visual tree, so it only gets a layout size through this
            // explicit measure and arrange pass.
            compoundCanvas.Arrange(new Rect(0, 0, legendDesignerControl._designerCanvas.ActualWidth, legendDesignerControl._designerCanvas.ActualHeight));

            // Scroll the canvas to the current position
            if (!horizontalScrollOffset.Equals(0.0) || !verticalScrollOffset.Equals(0.0))
            {
                // A nonzero offset on either axis wraps the canvas in a second brush-filled canvas
                // whose viewbox starts at the scroll position.
                return CreateScrolledVisualBrush(compoundCanvas, horizontalScrollOffset, verticalScrollOffset);
            }

            return compoundCanvas;
        }

        /// <summary>
        /// Offsets stay zero unless the designer canvas's visual parent is a
        /// ScrollContentPresenter. Otherwise the scroll owner's offsets are divided by Scale and
        /// the canvas margin is removed, so HorizontalOffset 200 at Scale 2 with Margin.Left 10
        /// gives 200 / 2 - 10 = 90.
        /// </summary>
        private static void GetScrollOffsets(LegendDesignerControl legendDesignerControl, 
                                             out double scrollHorizontalOffset, out double scrollVerticalOffset)
        {
            scrollHorizontalOffset = 0;
            scrollVerticalOffset = 0;

            DependencyObject parent = VisualTreeHelper.GetParent(legendDesignerControl._designerCanvas);
            ScrollContentPresenter scp = parent as ScrollContentPresenter;
            if (scp == null)
                return;

            Thickness canvasMargin = legendDesignerControl._designerCanvas.Margin;

            scrollHorizontalOffset = scp.ScrollOwner.HorizontalOffset / legendDesignerControl._designerCanvas.Scale - canvasMargin.Left;
            scrollVerticalOffset = scp.ScrollOwner.VerticalOffset / legendDesignerControl._designerCanvas.Scale - canvasMargin.Top;
        }

        /// <summary>
        /// Sites the control directly in the canvas via the use of a VisualBrush
        /// </summary>
        private static Canvas CreateCanvasFromFrameworkElement(FrameworkElement frameworkElement)
        {
            // The brush draws the element live, so the copy shows the row as it looks at render
            // time and takes the row's laid-out size.
            VisualBrush visualBrush = new VisualBrush(frameworkElement);
            return new Canvas
                                    {
                                        Width = frameworkElement.ActualWidth,
                                        Height = frameworkElement.ActualHeight,
                                        Background = visualBrush
                                    }; // Set the appropriate brush
        }

        private static Canvas CreateScrolledVisualBrush(Canvas fullCanvas, double xOffset, double yOffset)
        {
            Size size = new Size(fullCanvas.Width, fullCanvas.Height);

            // An absolute viewbox with no stretch and top-left alignment shows fullCanvas at 1:1
            // starting from the offsets. An x offset of 90 on a 500-wide canvas therefore shows
            // units 90 to 500 at the left edge and leaves the last 90 empty.
            VisualBrush visualBrush = new VisualBrush(fullCanvas)
                                          {
                                              Stretch = Stretch.None,
                                              AlignmentX = AlignmentX.Left,
                                              AlignmentY = AlignmentY.Top,
                                              ViewboxUnits = BrushMappingMode.Absolute,
                                              TileMode = TileMode.None,
                                              Viewbox = new Rect(xOffset, yOffset, size.Width, size.Height)
                                          };

            Canvas result = new Canvas
                                {
                                    Width = size.Width,
                                    Height = size.Height,
                                    Background = visualBrush
                                };
            // This canvas is also built off screen, so it needs the same measure and arrange pass
            // as the compound canvas.
            result.Measure(new Size(result.Width, result.Height));
            result.Arrange(new Rect(0, 0, result.Width, result.Height));
            return result;
        }

        /// <summary>
        /// Nothing is held between BeginTiling and EndTiling, so there is nothing to release here.
        /// </summary>
        public static void EndTiling(System.Windows.Media.Visual visual)
        {
        }

        public static RenderTargetBitmap RenderAsBitmap(ILegendDesignerView view, 
                                                        double width, double height,   // requested width and height in hundredths of an inch
                                                        double hRes,  double vRes)     // # of dots per inch horizontally and vertically
        {
            RenderTargetBitmap result = null;

            LegendDesignerControl legendDesignerControl = view as LegendDesignerControl;
            try
            {
                if (legendDesignerControl == null)
                    throw new ApplicationException();
                // width and height arrive in hundredths of an inch and are converted in place by
                // ResizeToWpfPixels before they become the render size.
                WpfHelper.ResizeToWpfPixels(ref width, ref height, hRes, vRes);
                Canvas canvasForPrintOrExport = CreateCanvasForPrintOrExport(legendDesignerControl);
                Point renderOrigin = new Point(0, 0);
                Size renderSize = new Size(width, height);

                // Determine scaling
                double renderScale = 1; // assume no scaling out
                double visibleWidth = 1;
                double visibleHeight = 1;
                // The smaller ratio keeps the whole visible area inside both bounds: an 800 by 600
                // target over a 400 by 400 visible area scales by min(2, 1.5) = 1.5. If
                // GetVisibleSize returns false, the scale stays 1.
                if (legendDesignerControl.GetVisibleSize(ref visibleWidth, ref visibleHeight))
                {
                    renderScale = Math.Min(width / visibleWidth, height / visibleHeight);
                }

                result = WpfMedia.CreateRenderTargetBitmap(
                    canvasForPrintOrExport, renderOrigin, renderSize,
                    hRes, vRes, 
                    renderScale);
            }
            catch (ApplicationException)
            {
            }

            return result;
        }
    }
}
