using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// A frame on the DesignerCanvas. A left click selects it and dragging moves the selection;
    /// while selected it shows a dashed outline and thumbs on its right and bottom edges that
    /// resize it. Changes are reported through the canvas' DesignerCanvasChanged event, raised on
    /// this item.
    /// </summary>
    public partial class DesignerItem : ContentControl, ISelectable
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(DesignerItem), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Where the current drag started, in canvas coordinates; null while not dragging.
        /// </summary>
        private Point? _dragStartPoint;
        private bool _didMove;

        public DesignerItem()
        {
            InitializeComponent();
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        private DesignerCanvas DesignerCanvas
        {
            get { return VisualTreeHelper.GetParent(this) as DesignerCanvas; }
        }

        private void RaiseDesignerCanvasChanged(DesignerCanvasEventType eventType)
        {
            RaiseEvent(new DesignerCanvasEventArgs(DesignerCanvas.DesignerCanvasChangedEvent, eventType));
        }

        /// <summary>
        /// Clicks on the resize thumbs are handled by the thumbs and do not reach this.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DesignerCanvas canvas = DesignerCanvas;
            if (canvas == null)
            {
                return;
            }

            canvas.Focus();
            canvas.SelectOnClick(this, InputUtility.IsShiftPressed || InputUtility.IsCtrlPressed);
            // Only a selected item drags; a Ctrl click that deselected it does not. The second
            // press of a double click opens the frame properties and starts no drag.
            if (IsSelected && e.ClickCount == 1)
            {
                _dragStartPoint = e.GetPosition(canvas);
                _didMove = false;
                canvas.BeginMoveSelection();
                CaptureMouse();
            }
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DesignerCanvas canvas = DesignerCanvas;
            if (_dragStartPoint.HasValue && IsMouseCaptured && canvas != null)
            {
                Vector offset = e.GetPosition(canvas) - _dragStartPoint.Value;
                if (_didMove || Math.Abs(offset.X) >= SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(offset.Y) >= SystemParameters.MinimumVerticalDragDistance)
                {
                    _didMove = true;
                    canvas.MoveSelection(offset);
                }
                e.Handled = true;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// The drag ends here, whether by button release or by losing the capture.
        /// </summary>
        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            bool didMove = _dragStartPoint.HasValue && _didMove;
            _dragStartPoint = null;
            _didMove = false;
            if (didMove)
            {
                DesignerCanvas canvas = DesignerCanvas;
                if (canvas != null)
                {
                    canvas.InvalidateMeasure();
                }
                RaiseDesignerCanvasChanged(DesignerCanvasEventType.DesignerItemMoved);
            }
        }

        /// <summary>
        /// A thumb aligned right moves the right edge, one aligned bottom the bottom edge. A height
        /// change is announced as it happens so the frame can rearrange its columns.
        /// </summary>
        private void ResizeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb thumb = sender as Thumb;
            if (thumb == null)
            {
                return;
            }

            if (thumb.HorizontalAlignment == HorizontalAlignment.Right)
            {
                Width = Math.Max(ActualWidth + e.HorizontalChange, MinWidth);
            }
            if (thumb.VerticalAlignment == VerticalAlignment.Bottom && e.VerticalChange != 0)
            {
                Height = Math.Max(ActualHeight + e.VerticalChange, MinHeight);
                RaiseDesignerCanvasChanged(DesignerCanvasEventType.DesignerItemHeightChanging);
            }
            e.Handled = true;
        }

        private void ResizeThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            DesignerCanvas canvas = DesignerCanvas;
            if (canvas != null)
            {
                canvas.InvalidateMeasure();
            }
            RaiseDesignerCanvasChanged(DesignerCanvasEventType.DesignerItemResized);
            e.Handled = true;
        }
    }
}
