using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Custom adorner that allows users to select multiple items on a surface.
    /// </summary>
    public class RubberbandAdorner : Adorner
    {
        /// <summary>
        /// The canvas is both the adorned element and the owner of SelectedItems that this adorner
        /// rewrites on every move.
        /// </summary>
        private readonly DesignerCanvas _designerCanvas;
        private readonly Pen _rubberbandPen;
        private Point? _endPoint;
        private Point? _startPoint;
        /// <summary>
        /// Snapshot of the selection taken the first time Shift or Ctrl is seen during this drag;
        /// null means no additive selection.
        /// </summary>
        private List<ISelectable> _previouslySelectedItems;

        /// <summary>
        /// Initializes a new instance of the RubberbandAdorner class.
        /// </summary>
        public RubberbandAdorner(DesignerCanvas designerCanvas, Point? dragStartPoint)
            : base(designerCanvas)
        {
            _designerCanvas = designerCanvas;
            _startPoint = dragStartPoint;

            _rubberbandPen = new Pen(Brushes.LightSlateGray, 1);
            // A two-unit dash pattern with an offset of one gives a dotted outline.
            _rubberbandPen.DashStyle = new DashStyle(new double[] { 2 }, 1);
        }

        /// <summary>
        /// Event raised on mouse move to invalidate visual and update selection.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // If there are visual items from the designer already selected
            // and the ctrl or shift key is the maintain existing selections
            // and add to what is there.
            if (Dialogs.InputUtility.IsShiftPressed || Dialogs.InputUtility.IsCtrlPressed)
            {
                // The snapshot is taken only once per drag, because UpdateSelection clears
                // SelectedItems and a later copy would lose the earlier items.
                if (_previouslySelectedItems == null)
                {
                    _previouslySelectedItems = new List<ISelectable>();
                    foreach (ISelectable item in _designerCanvas.SelectedItems)
                    {
                        _previouslySelectedItems.Add(item);
                    }
                }
            }

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (!IsMouseCaptured)
                {
                    // Capture keeps move and up events arriving here even when the pointer leaves
                    // the adorner during the drag.
                    CaptureMouse();
                }

                _endPoint = e.GetPosition(this);
                UpdateSelection();
                InvalidateVisual();
            }
            else
            {
                // Once the button is released the drag is over, so capture is dropped without
                // updating the selection.
                if (IsMouseCaptured)
                {
                    ReleaseMouseCapture();
                }
            }

            // Marked handled so the canvas underneath does not act on the same move.
            e.Handled = true;
        }

        /// <summary>
        /// Event raised on mouse up to release mouse capture. Clear references to selections and
        /// remove the adorner when the mouse if let go.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }

            // The adorner removes itself at mouse up, so each rubber-band drag needs a new
            // instance.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(_designerCanvas);

            if (adornerLayer != null)
            {
                adornerLayer.Remove(this);
            }

            // Cleared so a stale snapshot cannot carry into a later drag.
            _previouslySelectedItems = null;

            e.Handled = true;
        }

        /// <summary>
        /// Event raised on render to draw the adorner.
        /// </summary>
        /// <param name="dc">Drawing context to use during draw call.</param>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            // A transparent fill over the whole render size makes the adorner hit-testable, so it
            // keeps receiving mouse events across the full canvas.
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));

            if (_startPoint != null && _endPoint != null)
            {
                dc.DrawRectangle(Brushes.Transparent, _rubberbandPen, new Rect(_startPoint.Value, _endPoint.Value));
            }
        }

        /// <summary>
        /// Example: a rect at (10,20) sized 40x60 has center (30,50).
        /// </summary>
        private static Point Center(Rect rect)
        {
            return new Point(rect.Left + (rect.Width / 2.0), rect.Top + (rect.Height / 2.0));
        }

        /// <summary>
        /// Updates the selection based on the starting and ending point. Uses the center points of visual
        /// objects to determine if they are in the bounding box. 
        /// </summary>
        private void UpdateSelection()
        {
            // The selection is rebuilt from scratch on each move, so shrinking the band deselects
            // frames it no longer covers.
            foreach (ISelectable item in _designerCanvas.SelectedItems)
            {
                item.IsSelected = false;
            }
            _designerCanvas.SelectedItems.Clear();

            if (_startPoint != null && _endPoint != null)
            {
                Rect bbox = new Rect(_startPoint.Value, _endPoint.Value);
                // check each design item for intersection with bounding box
                foreach (System.Windows.Controls.Control child in _designerCanvas.Children)
                {
                    if (child.IsVisible)
                    {
                        // Bounds are taken in the child's own space and then transformed into
                        // canvas space, so that they compare with the band, which is in canvas
                        // coordinates.
                        Rect itemBox = VisualTreeHelper.GetDescendantBounds(child);
                        Rect itemRect = child.TransformToAncestor(_designerCanvas).TransformBounds(itemBox);

                        // if the center of the design item lies in the bounding box add to collection
                        if (bbox.Contains(Center(itemRect)))
                        {
                            ISelectable item = child as ISelectable;
                            if (item != null)
                            {
                                item.IsSelected = true;
                                _designerCanvas.SelectedItems.Add(item);
                            }
                        }
                    }
                }
            }

            // Snapshot items are added back after the band test, and duplicates are skipped so no
            // item is listed twice.
            if (_previouslySelectedItems != null)
            {
                foreach (ISelectable item in _previouslySelectedItems)
                {
                    if (_designerCanvas.SelectedItems.Contains(item) == false)
                    {
                        item.IsSelected = true;
                        _designerCanvas.SelectedItems.Add(item);
                    }
                }
            }
        }
    }
}
