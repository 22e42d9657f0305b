using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// The legend designer surface: a Canvas whose children are all DesignerItems. It keeps the
    /// selection, starts rubber-band selection on empty space, moves the selection (snapping to
    /// the grid when the grid is shown and snapping is on), draws the grid and the guidelines,
    /// places guidelines in a guideline tool mode, snaps the selection to guidelines, and zooms
    /// by Scale. Item changes reach listeners through the routed DesignerCanvasChanged event.
    /// </summary>
    public class DesignerCanvas : Canvas
    {
        /// <summary>
        /// Raised on the DesignerItem that was moved or resized, so OriginalSource is the item.
        /// </summary>
        public static readonly RoutedEvent DesignerCanvasChangedEvent =
            EventManager.RegisterRoutedEvent("DesignerCanvasChanged", RoutingStrategy.Bubble,
                                             typeof(DesignerCanvasRoutedEventHandler), typeof(DesignerCanvas));

        /// <summary>
        /// Zoom factor, 1 being actual size. Applied as a layout transform, so positions and sizes
        /// of the items stay in unscaled units.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty =
            DependencyProperty.Register("Scale", typeof(double), typeof(DesignerCanvas),
                                        new FrameworkPropertyMetadata(1.0, OnScaleChanged));

        /// <summary>
        /// Snapping to the grid, as set by the snap check box; it takes effect while the grid is
        /// shown.
        /// </summary>
        public static readonly DependencyProperty SnapToGridProperty =
            DependencyProperty.Register("SnapToGrid", typeof(bool), typeof(DesignerCanvas),
                                        new FrameworkPropertyMetadata(false, OnSnapToGridChanged));

        public static readonly DependencyProperty GuidelineToolModeProperty =
            DependencyProperty.Register("GuidelineToolMode", typeof(GuidelineToolMode), typeof(DesignerCanvas),
                                        new FrameworkPropertyMetadata(GuidelineToolMode.None, OnGuidelineToolModeChanged));

        /// <summary>
        /// Step of a keyboard move, and of a large keyboard move, in unscaled units.
        /// </summary>
        private const double SmallMoveStep = 1;
        private const double LargeMoveStep = 10;

        private readonly LogicalGrid _grid = new LogicalGrid(10);
        private readonly List<double> _verticalGuidelines = new List<double>();
        private readonly List<double> _horizontalGuidelines = new List<double>();
        private bool _guidelinesVisible = true;
        private Color _guidelineColor = Colors.Blue;
        private Point? _rubberbandSelectionStartPoint;
        /// <summary>
        /// Positions of the selected items when a mouse move began.
        /// </summary>
        private readonly Dictionary<DesignerItem, Point> _moveStartPositions = new Dictionary<DesignerItem, Point>();
        private RelayCommand _showOrHideGuideLinesCommand;
        private RelayCommand _removeAllGuideLinesCommand;
        private RelayCommand _guidelineToolCommand;
        private RelayCommand _snapToGuidelineCommand;

        public DesignerCanvas()
        {
            SelectedItems = new ObservableCollection<ISelectable>();
            _grid.Display = false;
            Background = SystemColors.WindowBrush;
            Focusable = true;
            LayoutTransform = new ScaleTransform(Scale, Scale);
        }

        public event DesignerCanvasRoutedEventHandler DesignerCanvasChanged
        {
            add { AddHandler(DesignerCanvasChangedEvent, value); }
            remove { RemoveHandler(DesignerCanvasChangedEvent, value); }
        }

        /// <summary>
        /// The selected items. Items listed here have IsSelected set.
        /// </summary>
        public ObservableCollection<ISelectable> SelectedItems { get; private set; }

        public double Scale
        {
            get { return (double)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        public bool SnapToGrid
        {
            get { return (bool)GetValue(SnapToGridProperty); }
            set { SetValue(SnapToGridProperty, value); }
        }

        /// <summary>
        /// While not None, the next left click on the canvas places a guideline of that
        /// orientation and the mode returns to None.
        /// </summary>
        public GuidelineToolMode GuidelineToolMode
        {
            get { return (GuidelineToolMode)GetValue(GuidelineToolModeProperty); }
            set { SetValue(GuidelineToolModeProperty, value); }
        }

        public Color GuidelineColor
        {
            get { return _guidelineColor; }
            set
            {
                _guidelineColor = value;
                InvalidateVisual();
            }
        }

        public Color GridlineColor
        {
            get
            {
                SolidColorBrush brush = _grid.GridLinesBrush as SolidColorBrush;
                return brush != null ? brush.Color : Colors.Transparent;
            }
            set
            {
                _grid.GridLinesBrush = new SolidColorBrush(value);
                InvalidateVisual();
            }
        }

        private bool IsSnappingToGrid
        {
            get { return _grid.Display && _grid.SnapEnabled; }
        }

        private static void OnScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DesignerCanvas canvas = (DesignerCanvas)d;
            canvas.LayoutTransform = new ScaleTransform(canvas.Scale, canvas.Scale);
            // Grid and guideline pens keep one screen pixel at any zoom.
            canvas.InvalidateVisual();
        }

        private static void OnSnapToGridChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DesignerCanvas)d)._grid.SnapEnabled = (bool)e.NewValue;
        }

        private static void OnGuidelineToolModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DesignerCanvas canvas = (DesignerCanvas)d;
            switch ((GuidelineToolMode)e.NewValue)
            {
                case GuidelineToolMode.VerticalTool:
                    canvas.Cursor = Cursors.SizeWE;
                    break;
                case GuidelineToolMode.HorizontalTool:
                    canvas.Cursor = Cursors.SizeNS;
                    break;
                default:
                    canvas.Cursor = null;
                    break;
            }
        }

        #region Items and positions

        /// <summary>
        /// Adds the item at the point (snapped to the grid when snapping), optionally as the only
        /// selected item.
        /// </summary>
        public bool AddDesignerItem(DesignerItem item, Point position, bool select)
        {
            if (item == null || Children.Contains(item))
            {
                return false;
            }

            Children.Add(item);
            SetInitialPosition(item, position);
            if (select)
            {
                SelectOnClick(item, false);
            }
            return true;
        }

        public void RemoveDesignerItem(DesignerItem item)
        {
            RemoveDesignerItemFromSelection(item);
            Children.Remove(item);
        }

        public void RemoveDesignerItemFromSelection(DesignerItem item)
        {
            if (item != null)
            {
                item.IsSelected = false;
                SelectedItems.Remove(item);
            }
        }

        /// <summary>
        /// Places the item, snapped to the grid when snapping is on.
        /// </summary>
        public void SetInitialPosition(DesignerItem item, Point position)
        {
            double x = position.X;
            double y = position.Y;
            if (IsSnappingToGrid)
            {
                _grid.SnapToGrid(ref x, ref y);
            }
            SetItemPosition(item, x, y);
        }

        /// <summary>
        /// Places the item exactly at x, y.
        /// </summary>
        public void SetItemPosition(DesignerItem item, double x, double y)
        {
            SetLeft(item, x);
            SetTop(item, y);
            InvalidateMeasure();
        }

        /// <summary>
        /// An item never placed is at 0, 0.
        /// </summary>
        public void GetItemPosition(DesignerItem item, out double x, out double y)
        {
            x = GetLeft(item);
            y = GetTop(item);
            if (double.IsNaN(x))
            {
                x = 0;
            }
            if (double.IsNaN(y))
            {
                y = 0;
            }
        }

        private Point GetItemPosition(DesignerItem item)
        {
            double x;
            double y;
            GetItemPosition(item, out x, out y);
            return new Point(x, y);
        }

        private IEnumerable<DesignerItem> SelectedDesignerItems
        {
            get { return SelectedItems.OfType<DesignerItem>().ToList(); }
        }

        /// <summary>
        /// Moves the selection by the offsets times a step (LargeMoveStep for a large move),
        /// keeping items inside the canvas. Returns true if an item moved.
        /// </summary>
        public bool MoveSelectedDesignerItems(double xOffset, double yOffset, bool largeMove)
        {
            double step = largeMove ? LargeMoveStep : SmallMoveStep;
            DesignerItem firstMoved = null;
            foreach (DesignerItem item in SelectedDesignerItems)
            {
                Point position = GetItemPosition(item);
                double x = Math.Max(0, position.X + xOffset * step);
                double y = Math.Max(0, position.Y + yOffset * step);
                if (!WpfHelper.DoublesEqual(x, position.X) || !WpfHelper.DoublesEqual(y, position.Y))
                {
                    SetItemPosition(item, x, y);
                    firstMoved = firstMoved ?? item;
                }
            }

            if (firstMoved != null)
            {
                RaiseDesignerCanvasChanged(firstMoved, DesignerCanvasEventType.DesignerItemMoved);
            }
            return firstMoved != null;
        }

        /// <summary>
        /// Notes where the selected items are, as the base of MoveSelection.
        /// </summary>
        internal void BeginMoveSelection()
        {
            _moveStartPositions.Clear();
            foreach (DesignerItem item in SelectedDesignerItems)
            {
                _moveStartPositions[item] = GetItemPosition(item);
            }
        }

        /// <summary>
        /// Puts each selected item at its position from BeginMoveSelection plus the offset,
        /// snapped to the grid when snapping and kept inside the canvas.
        /// </summary>
        internal void MoveSelection(Vector offset)
        {
            foreach (KeyValuePair<DesignerItem, Point> start in _moveStartPositions)
            {
                double x = Math.Max(0, start.Value.X + offset.X);
                double y = Math.Max(0, start.Value.Y + offset.Y);
                if (IsSnappingToGrid)
                {
                    _grid.SnapToGrid(ref x, ref y);
                }
                SetItemPosition(start.Key, x, y);
            }
        }

        private static void RaiseDesignerCanvasChanged(DesignerItem item, DesignerCanvasEventType eventType)
        {
            item.RaiseEvent(new DesignerCanvasEventArgs(DesignerCanvasChangedEvent, eventType));
        }

        /// <summary>
        /// The canvas is as large as its items reach, so a surrounding ScrollViewer scrolls to all
        /// of them.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);
            Size size = new Size();
            foreach (UIElement element in InternalChildren)
            {
                double left = GetLeft(element);
                double top = GetTop(element);
                left = double.IsNaN(left) ? 0 : left;
                top = double.IsNaN(top) ? 0 : top;
                size.Width = Math.Max(size.Width, left + element.DesiredSize.Width);
                size.Height = Math.Max(size.Height, top + element.DesiredSize.Height);
            }
            return size;
        }

        #endregion

        #region Selection

        /// <summary>
        /// A click with Shift or Ctrl toggles the item in the selection. A plain click on an
        /// unselected item makes it the only selected one; on a selected item it keeps the
        /// selection so that the whole selection can be dragged.
        /// </summary>
        internal void SelectOnClick(DesignerItem item, bool toggle)
        {
            if (toggle)
            {
                if (item.IsSelected)
                {
                    RemoveDesignerItemFromSelection(item);
                }
                else
                {
                    item.IsSelected = true;
                    SelectedItems.Add(item);
                }
            }
            else if (!item.IsSelected)
            {
                ClearSelection();
                item.IsSelected = true;
                SelectedItems.Add(item);
            }
        }

        private void ClearSelection()
        {
            foreach (ISelectable selectable in SelectedItems)
            {
                selectable.IsSelected = false;
            }
            SelectedItems.Clear();
        }

        /// <summary>
        /// A left press on empty canvas places a guideline in a guideline tool mode; otherwise it
        /// clears the selection (unless Shift or Ctrl is held) and readies a rubber band.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Source != this || e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            Focus();
            Point position = e.GetPosition(this);
            if (GuidelineToolMode != GuidelineToolMode.None)
            {
                double x = position.X;
                double y = position.Y;
                if (IsSnappingToGrid)
                {
                    _grid.SnapToGrid(ref x, ref y);
                }
                AddGuideline(GuidelineToolMode == GuidelineToolMode.VerticalTool ? GuidelineOrientation.Vertical : GuidelineOrientation.Horizontal,
                             GuidelineToolMode == GuidelineToolMode.VerticalTool ? x : y);
                GuidelineToolMode = GuidelineToolMode.None;
            }
            else
            {
                if (!InputUtility.IsShiftPressed && !InputUtility.IsCtrlPressed)
                {
                    ClearSelection();
                }
                _rubberbandSelectionStartPoint = position;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Dragging from the press point hands over to a RubberbandAdorner, which updates the
        /// selection until the button is released.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                _rubberbandSelectionStartPoint = null;
            }

            if (_rubberbandSelectionStartPoint.HasValue)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this);
                if (adornerLayer != null)
                {
                    adornerLayer.Add(new RubberbandAdorner(this, _rubberbandSelectionStartPoint));
                }
                _rubberbandSelectionStartPoint = null;
                e.Handled = true;
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Shows or hides the grid. Showing it with snapItemsToGrid true also moves every item onto
        /// the grid.
        /// </summary>
        public void ShowGrid(bool show, bool? snapItemsToGrid)
        {
            _grid.Display = show;
            if (show && snapItemsToGrid == true)
            {
                DesignerItem firstMoved = null;
                foreach (DesignerItem item in Children.OfType<DesignerItem>())
                {
                    Point position = GetItemPosition(item);
                    double x = position.X;
                    double y = position.Y;
                    _grid.SnapToGrid(ref x, ref y);
                    if (!WpfHelper.DoublesEqual(x, position.X) || !WpfHelper.DoublesEqual(y, position.Y))
                    {
                        SetItemPosition(item, x, y);
                        firstMoved = firstMoved ?? item;
                    }
                }
                if (firstMoved != null)
                {
                    RaiseDesignerCanvasChanged(firstMoved, DesignerCanvasEventType.DesignerItemMoved);
                }
            }
            InvalidateVisual();
        }

        /// <summary>
        /// Takes the grid spacing from the grid slider; LogicalGrid keeps it within its limits.
        /// </summary>
        public void OnGridSizeChanged(double gridSize)
        {
            _grid.Increment = (int)Math.Round(gridSize);
            InvalidateVisual();
        }

        #endregion

        #region Guidelines

        private void AddGuideline(GuidelineOrientation orientation, double position)
        {
            if (orientation == GuidelineOrientation.Vertical)
            {
                _verticalGuidelines.Add(position);
            }
            else
            {
                _horizontalGuidelines.Add(position);
            }
            _guidelinesVisible = true;
            InvalidateVisual();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Executed with true shows the guidelines, with false hides them.
        /// </summary>
        public ICommand ShowOrHideGuideLinesCommand
        {
            get
            {
                return _showOrHideGuideLinesCommand ?? (_showOrHideGuideLinesCommand = new RelayCommand(ShowOrHideGuideLines));
            }
        }

        private void ShowOrHideGuideLines(object show)
        {
            _guidelinesVisible = Convert.ToBoolean(show);
            InvalidateVisual();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Removes every guideline; it can execute while there is one.
        /// </summary>
        public ICommand RemoveAllGuideLinesCommand
        {
            get
            {
                return _removeAllGuideLinesCommand ?? (_removeAllGuideLinesCommand = new RelayCommand(RemoveAllGuideLines, HasGuidelines));
            }
        }

        private bool HasGuidelines(object o)
        {
            return _verticalGuidelines.Count > 0 || _horizontalGuidelines.Count > 0;
        }

        private void RemoveAllGuideLines(object o)
        {
            _verticalGuidelines.Clear();
            _horizontalGuidelines.Clear();
            InvalidateVisual();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Sets GuidelineToolMode to the parameter (a GuidelineToolMode).
        /// </summary>
        public ICommand GuidelineToolCommand
        {
            get
            {
                return _guidelineToolCommand ?? (_guidelineToolCommand = new RelayCommand(o => GuidelineToolMode = (GuidelineToolMode)o));
            }
        }

        /// <summary>
        /// Snaps the selection to the nearest shown guideline in the direction given as parameter
        /// (a GuidelineSnapDirection).
        /// </summary>
        public ICommand SnapToGuidelineCommand
        {
            get
            {
                return _snapToGuidelineCommand ?? (_snapToGuidelineCommand = new RelayCommand(
                    o => SnapSelectionToGuideline((GuidelineSnapDirection)o),
                    o => o is GuidelineSnapDirection && SelectedItems.Count > 0 && _guidelinesVisible &&
                         GetGuidelines((GuidelineSnapDirection)o).Count > 0));
            }
        }

        private List<double> GetGuidelines(GuidelineSnapDirection direction)
        {
            return direction == GuidelineSnapDirection.Left || direction == GuidelineSnapDirection.Right
                       ? _verticalGuidelines
                       : _horizontalGuidelines;
        }

        /// <summary>
        /// Moves each selected item so that its left, right, top or bottom edge lies on the
        /// guideline nearest to that edge, keeping it inside the canvas.
        /// </summary>
        public void SnapSelectionToGuideline(GuidelineSnapDirection direction)
        {
            List<double> guidelines = GetGuidelines(direction);
            if (guidelines.Count == 0)
            {
                return;
            }

            DesignerItem firstMoved = null;
            foreach (DesignerItem item in SelectedDesignerItems)
            {
                Point position = GetItemPosition(item);
                double x = position.X;
                double y = position.Y;
                switch (direction)
                {
                    case GuidelineSnapDirection.Left:
                        x = Nearest(guidelines, x);
                        break;
                    case GuidelineSnapDirection.Right:
                        x = Nearest(guidelines, x + item.ActualWidth) - item.ActualWidth;
                        break;
                    case GuidelineSnapDirection.Top:
                        y = Nearest(guidelines, y);
                        break;
                    case GuidelineSnapDirection.Bottom:
                        y = Nearest(guidelines, y + item.ActualHeight) - item.ActualHeight;
                        break;
                }
                x = Math.Max(0, x);
                y = Math.Max(0, y);
                if (!WpfHelper.DoublesEqual(x, position.X) || !WpfHelper.DoublesEqual(y, position.Y))
                {
                    SetItemPosition(item, x, y);
                    firstMoved = firstMoved ?? item;
                }
            }

            if (firstMoved != null)
            {
                RaiseDesignerCanvasChanged(firstMoved, DesignerCanvasEventType.DesignerItemMoved);
            }
        }

        private static double Nearest(IEnumerable<double> guidelines, double value)
        {
            return guidelines.OrderBy(guideline => Math.Abs(guideline - value)).First();
        }

        #endregion

        /// <summary>
        /// Draws the grid and the guidelines under the items, one screen pixel wide at any zoom.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            double penWidth = 1 / Scale;
            if (_grid.Display)
            {
                Pen gridPen = new Pen(_grid.GridLinesBrush, penWidth);
                for (double x = _grid.Increment; x < ActualWidth; x += _grid.Increment)
                {
                    dc.DrawLine(gridPen, new Point(x, 0), new Point(x, ActualHeight));
                }
                for (double y = _grid.Increment; y < ActualHeight; y += _grid.Increment)
                {
                    dc.DrawLine(gridPen, new Point(0, y), new Point(ActualWidth, y));
                }
            }

            if (_guidelinesVisible)
            {
                Pen guidelinePen = new Pen(new SolidColorBrush(_guidelineColor), penWidth);
                foreach (double x in _verticalGuidelines)
                {
                    dc.DrawLine(guidelinePen, new Point(x, 0), new Point(x, ActualHeight));
                }
                foreach (double y in _horizontalGuidelines)
                {
                    dc.DrawLine(guidelinePen, new Point(0, y), new Point(ActualWidth, y));
                }
            }
        }
    }
}
