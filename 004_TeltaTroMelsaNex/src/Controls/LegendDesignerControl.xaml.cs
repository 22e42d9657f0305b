using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controls.MILegendDesigner.Properties;
using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Interaction logic for LegendDesignerControl.xaml
    /// </summary>
    public partial class LegendDesignerControl : UserControl, ILegendDesignerView
    {
        private bool _didScroll = false;
        private int _iToolBarSizeChangedCount = 0;
        private RelayCommand _framePropertiesCommand;
        private RelayCommand _modifyThematicCommand;
        private Brush _checkBoxBrush;
        public LegendDesignerControl()
        {
            NumChildrenFinishedLoading = 0;
            NeedToAutoArrange = false;
            InitializeComponent();
            _designerCanvas.DesignerCanvasChanged += OnDesignerCanvasChanged;
            _designerCanvas.PreviewMouseRightButtonUp += LegendDesignerPreviewMouseRightButtonUp;
            _designerCanvas.SelectedItems.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedItemsCollectionChanged);
            // Scroller: There is a visual like BackgroundPanel that we need to track scrolling on so that
            // we don't send update notifications when the user is still dragging
            ScrollViewer scroller = MiVisualTreeHelper.FindChild<ScrollViewer>(_grid);
            if (scroller != null)
            {
                scroller.ScrollChanged += OnScrollChanged;
            }
        }

        private void SelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Controller?.OnFrameSelectionChanged();
        }

        // See "How to: Transform Between Device-Independent and Device Pixels"
        // http://msdn.microsoft.com/en-us/library/aa969767(v=vs.100).aspx
        public void GetDpiScaleFactors(out double dpiDx, out double dpiDy)
        {
            WpfHelper.GetDpiScaleFactors(this, out dpiDx, out dpiDy);
        }

        private void GridSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_designerCanvas != null)
            {
                // Squirrel away the grid size request before we trigger canvas repainting.
                // OnGridSizeChanged will trigger a coordinate refresh of all the drag thumbs
                // You must ask for this this way
                _designerCanvas.OnGridSizeChanged(e.NewValue);
            }
        }

        // New zoom combo box selection occurred 
        private void ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_designerCanvas != null)
            {
                // Default to 100%
                // This will leave us the current zoom level
                double zoomLevel = _designerCanvas.Scale * 100;
                try
                {
                    // This should be the new selection combo box Item
                    // The first item in the added list should be the new combo box selection
                    ZoomValue zoomValue = e.AddedItems[0] as ZoomValue;
                    if (zoomValue != null)
                    {
                        // OK we have an actual zoom level from the combo box
                        zoomLevel = zoomValue.ZoomLevel;
                    }
                }
                catch (SystemException)
                {
                    // This would be a coding error
                    // Force 100%
                    zoomLevel = 100;
                }
                finally
                {
                    // This will cause the canvas to recalculate the thumb positions
                    // It's also perfectly legitimate to ask for the current zoom level
                    // which will not be changing
                    _designerCanvas.Scale = zoomLevel / 100;
                }
            }
        }

        // Capture return or enter keyboard events so that we can
        // roll our own zoom levels and validations
        private void ComboBoxKeyUp(object sender, KeyEventArgs e)
        {
            if ((e.Key != Key.Return) && (e.Key != Key.Return))
            {
                return;
            }
            if (_designerCanvas != null)
            {
                // Default to 100%
                // This will leave us the current zoom level
                double defaultZoomLevel = _designerCanvas.Scale * 100;
                double zoomLevel = defaultZoomLevel;
                bool badEnteredZoomLevel = false;
                try
                {
                    // Our combo box takes flexible text input, so it
                    // might not parse
                    string zoomLevelString = _zoomComboBox.Text.Replace("%", "");
                    zoomLevel = Double.Parse(zoomLevelString);
                    // If it parsed OK, make sure it's in range
                    if ((zoomLevel <= _zoomComboBox.MaxZoom) && (zoomLevel >= _zoomComboBox.MinZoom))
                    {
                        // Good entered zoom level
                        // Set the combo box value again in case
                        // we trimmed off the % after the number
                        _zoomComboBox.Text = _zoomComboBox.Text;
                    }
                    else
                    {
                        // Out of bounds, default to 100%
                        badEnteredZoomLevel = true;
                    }
                }
                catch (SystemException)
                {
                    // Bad zoom entry, default to 100%
                    badEnteredZoomLevel = true;
                }
                finally
                {
                    // Reset the combo box field as OnScaleChanged DP event not firing
                    if (badEnteredZoomLevel)
                    {
                        // ZoomValue formats the level back into display text. This rewrites the
                        // box with the zoom still in effect.
                        ZoomValue zoomValue = new ZoomValue();
                        zoomValue.ZoomLevel = defaultZoomLevel;
                        _zoomComboBox.Text = zoomValue.ZoomLevelText;
                        zoomLevel = defaultZoomLevel;
                    }
                    // This will cause the canvas to recalculate the thumb positions
                    // It's also perfectly legitimate to ask for the current zoom level
                    // which will not be changing
                    _designerCanvas.Scale = zoomLevel / 100;
                    _zoomComboBox.Focus();
                }
            }
        }

        // If the combo box has lost focus, reset it to display the current zoom factor
        private void ComboBoxLostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Don't do it if the newly focused object was a combo box item - causes v bad recursion
            if (e.OriginalSource.GetType() != typeof(ComboBoxItem))
            {
                // Make sure the actual zoom factor is displayed
                double zoomLevel = _designerCanvas.Scale * 100;
                ZoomValue zoomValue = new ZoomValue();
                zoomValue.ZoomLevel = zoomLevel;
                _zoomComboBox.Text = zoomValue.ZoomLevelText;
            }
        }

        private void ShowGridButtonClicked(object sender, RoutedEventArgs e)
        {
            System.Nullable<bool> bShowGridChecked = _showGridButton.IsChecked;
            if (bShowGridChecked == null)
            {
                // Just ignore this, should never really happen as is IsThreeState = false
                return;
            }
            else
            {
                if (bShowGridChecked == true && bShowGridChecked.HasValue)
                {
                    // The nullable IsChecked value is passed on, so an unset snap box is given to
                    // the canvas as null.
                    _designerCanvas.ShowGrid(true, _snapToGridCheckBox.IsChecked);
                }
                else
                {
                    _designerCanvas.ShowGrid(false, false);
                }
            }

            // The slider and snap box only apply while the grid is shown, so they are disabled
            // together with it.
            _snapToGridCheckBox.IsEnabled = bShowGridChecked == true;
            _gridSlider.IsEnabled = bShowGridChecked == true;
            OnToolbarControlClicked(sender, e);
        }

        public bool OnCommand(RoutedCommand command)
        {
            return false;
        }

        // Add a legend item to the designer canvas.
        // x,y represent locations in device-independent pixels.
        // ----- legendControl cannot be null.
        // Return true on success.
        public bool AddLegend(LegendControl legendControl, double x, double y)
        {
            // Turn off grid (since we are adding at a specified location!)
            var bSnapChecked = _snapToGridCheckBox.IsChecked;
            // Snapping would move the frame off the requested point, so it is suspended for the
            // add and restored before returning, even when the add fails.
            _snapToGridCheckBox.IsChecked = false;
            var bSuccess = false;
            if (_designerCanvas != null && legendControl != null)
            {
                // Host coordinates are converted to WPF units here. GetLegendPosition multiplies
                // by DeviceIndependentPixelValue to convert back, so the two factors must stay
                // inverses.
                var pt = new Point(x * WpfHelper.GetWpfDeviceIndPixel, y * WpfHelper.GetWpfDeviceIndPixel);
                // Wrap it in a designer item.
                DesignerItem item = new DesignerItem();
                item.Content = legendControl;
                item.MouseDoubleClick += OnMouseDoubleClick;
                // This Loaded handler drives NumChildrenFinishedLoading and must be detached in
                // RemoveLegend.
                legendControl._itemsPanel.Loaded += LegendControlFinishedLoading;
                if (legendControl.ContainerHeightRequested > 0)
                {
                    // A height stored earlier through SetLegendHeight is applied to the new
                    // container before it is added.
                    SetContainerHeight(item, legendControl.ContainerHeightRequested);
                }
                bSuccess = _designerCanvas.AddDesignerItem(item, pt, false);
            }

            _snapToGridCheckBox.IsChecked = bSnapChecked;
            return bSuccess;
        }

        int NumChildrenFinishedLoading { get; set; }
        public bool AllChildrenFinishedLoading
        {
            get
            {
                var bAllChildrenFinishedLoading = false;
                if (_designerCanvas != null)
                {
                    // Loaded counts are matched against every child of the canvas, hidden ones
                    // included, so a frame whose items panel never raises Loaded holds back any
                    // deferred auto-arrange.
                    bAllChildrenFinishedLoading = (NumChildrenFinishedLoading == _designerCanvas.Children.Count);
                }
                return bAllChildrenFinishedLoading;
            }
        }
        private void LegendControlFinishedLoading(object sender, EventArgs e)
        {
            // Incremented once per items panel Loaded event. RemoveLegend decrements it so the
            // count stays in step with the canvas children.
            NumChildrenFinishedLoading++;
            if (NeedToAutoArrange)
            {
                if (AllChildrenFinishedLoading)
                {
                    NeedToAutoArrange = false;
                    // The flag is cleared before arranging so that a later Loaded event cannot run
                    // the same arrangement twice.
                    DoAutoArrange(AutoArrangeVerticalLayout, AutoArrangeStartIndex);
                }
            }

            //set refresh toolbar overflow mode
            foreach (DependencyObject itemContainer in ToolBar_Refresh.Items)
            {
                if (itemContainer != null)
                {
                    // Keeps the refresh, zoom and theme controls out of the overflow menu. This
                    // runs on every frame load, and setting the same value again has no further
                    // effect.
                    ToolBar.SetOverflowMode(itemContainer, OverflowMode.Never);
                }
            }

            // The tooltip is read from the controller's string resources, so it is set only once
            // a Controller is present.
            if (Controller != null)
                _modifyThemeButton.ToolTip = Controller.GetStringResource(3750);
        }
        

        public bool AddLegend(LegendControl legend)
        {
            return AddLegend(legend, 0, 0);
        }

        private void UpdateDesignerCanvas(int startIndex)
        {
            // Forces measure and arrange so ActualWidth and ActualHeight are current before they
            // are used as offsets.
            _designerCanvas.UpdateLayout();

            // The following code is required to ensure that the changes
            // made do not invalidate the arrangement.
            for (int i = startIndex; i < _designerCanvas.Children.Count; i++)
            {
                DesignerItem child = _designerCanvas.Children[i] as DesignerItem;
                if ((child != null) && (child.Visibility == Visibility.Visible))
                {
                    LegendControl control = child.Content as LegendControl;
                    if (control != null)
                    {
                        UpdateControl(control, false);
                    }
                }
            }
        }

        private void DoAutoArrange(bool bVerticalLayout, int startIndex)
        {
            if (_designerCanvas != null)
            {
                // Auto placement is based upon an assumption that the legend content sizes are known.
                // Force a layout update to ensure they have been calculated.
                UpdateDesignerCanvas(startIndex);

                // Turn off grid (since auto-placement doesn't care about that!)
                var bSnapChecked = _snapToGridCheckBox.IsChecked;
                // Snapping is switched off while frames are placed so the computed positions are
                // not pulled onto the grid. The user's snap setting is restored afterwards.
                _snapToGridCheckBox.IsChecked = false;
                var pt = new Point(0, 0);
                // Frames are stacked edge to edge from the origin. For example, heights 40 and 60
                // place frames at Y = 0, 40 and 100. Hidden frames are skipped and leave no gap.
                for (int idx = startIndex; idx < _designerCanvas.Children.Count; idx++)
                {
                    DesignerItem item = _designerCanvas.Children[idx] as DesignerItem;
                    if ((item != null) && (item.Visibility == Visibility.Visible))
                    {
                        _designerCanvas.SetInitialPosition(item, pt);
                        if (bVerticalLayout)
                        {
                            pt.Y += item.ActualHeight;
                        }
                        else
                        {
                            pt.X += item.ActualWidth;
                        }
                    }
                }

                // The canvas is remeasured so its extent, and with it the scroll range, reflects
                // the new positions.
                _designerCanvas.InvalidateMeasure();

                _snapToGridCheckBox.IsChecked = bSnapChecked;
            }
        }

        bool NeedToAutoArrange { get; set; }
        bool AutoArrangeVerticalLayout { get; set; }
        int AutoArrangeStartIndex { get; set; }
        public void AutoArrange(bool bVerticalLayout, int startIndex)
        {
            // Arrangement needs measured frame sizes. Until every frame has loaded, the request is
            // stored and LegendControlFinishedLoading replays it after the last one loads.
            if (AllChildrenFinishedLoading)
            {
                NeedToAutoArrange = false;
                DoAutoArrange(bVerticalLayout, startIndex);
            }
            else
            {
                // Only the latest deferred request is kept. An earlier pending request with a
                // different layout or start index is overwritten.
                AutoArrangeVerticalLayout = bVerticalLayout;
                AutoArrangeStartIndex = startIndex;
                NeedToAutoArrange = true;
            }
        }

        public void AutoArrange(bool bVerticalLayout)
        {
            AutoArrange(bVerticalLayout, 0);
        }


        // Controller.
        // ----- Null if not set.
        public ILegendDesignerController Controller { get; set; }
        private void NotifyWinContentsChanged()
        {
            if (Controller != null)
            {
                Controller.NotifyWinContentsChanged();
            }
        }

        // Designer canvas changed event handler
        private void OnDesignerCanvasChanged(object sender, DesignerCanvasEventArgs e)
        {
            if (e.EventType == DesignerCanvasEventType.DesignerItemMoved)
            {
                // Remove auto-layout if user arrangement has changed
                Controller?.SetCustomLayout();
            }
            if (e.EventType == DesignerCanvasEventType.DesignerItemHeightChanging)
            {
                DesignerItem item = e.OriginalSource as DesignerItem;
                if (item != null)
                {
                    LegendControl lc = item.Content as LegendControl;
                    if (lc != null)
                    {
                        lc.AutoArrangeColumns();
                    }
                }
            }
            if (e.EventType == DesignerCanvasEventType.DesignerItemResized)
            {
                DesignerItem item = e.OriginalSource as DesignerItem;
                if (item != null)
                {
                    LegendControl lc = item.Content as LegendControl;
                    if (lc != null && Controller != null)
                    {
                        Controller.UpdateThemeColumnsNumber(lc);
                    }
                }
            }

            NotifyWinContentsChanged();
        }

        // Handle scroll events
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Did scrolling really happen?
            if (!WpfHelper.PixelsEqual(0, e.HorizontalChange) || (!WpfHelper.PixelsEqual(0, e.VerticalChange)))
            {
                // A non-zero offset only marks the scroll. The contents-changed notification waits
                // until HandleScrollDoneChanging, which runs on mouse up, key up or wheel, so a
                // drag in progress does not send updates.
                _didScroll = true;
            }
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);
            HandleScrollDoneChanging();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            HandleScrollDoneChanging();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The controller sees the key before base handling and before any child handles it.
            Controller?.NotifyKeyDown(e);
            base.OnPreviewKeyDown(e);
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            HandleScrollDoneChanging();
        }

        private void HandleScrollDoneChanging()
        {
            // Only does updates if scrolling has completed
            if (!_didScroll)
            {
                return;
            }
            NotifyWinContentsChanged();
            // The flag is cleared after notifying, so a single scroll produces one notification.
            _didScroll = false;
        }

        // Remove a legend item from the designer canvas.
        // ----- legendControl cannot be null.
        public void RemoveLegend(LegendControl legendControl)
        {
            if (_designerCanvas != null)
            {
                foreach (DesignerItem item in _designerCanvas.Children)
                {
                    if (item != null && item.Content == legendControl)
                    {
                        // Remove these handlers before removing from designer canvas, otherwise, memory leaks!
                        legendControl._itemsPanel.Loaded -= LegendControlFinishedLoading;
                        item.MouseDoubleClick -= OnMouseDoubleClick;
                        _designerCanvas.RemoveDesignerItem(item);
                        // Keeps the loaded count matched to the remaining children, so
                        // AllChildrenFinishedLoading can become true again.
                        NumChildrenFinishedLoading--;
                        NotifyWinContentsChanged();
                        break;
                    }
                }
            }
        }

        // This will be used to transfer new guide color info to the UI.
        public void SetGuidelineSettings(Color color)
        {
            if (_designerCanvas != null)
            {
                _designerCanvas.GuidelineColor = color;
            }
        }

        // This will be used to transfer new grid settings to the UI.
        public void SetGridSettings(Color color, bool showGrid, bool snapToGrid)
        {
            if (_designerCanvas != null)
            {
                // Gotta send these updates to the canvas and UI
                _designerCanvas.ShowGrid(showGrid, false);       // do NOT snap on gridsize change
                _showGridButton.IsChecked = showGrid;
                _snapToGridCheckBox.IsEnabled = showGrid;
                _gridSlider.IsEnabled = showGrid;
                _snapToGridCheckBox.IsChecked = snapToGrid;
                _designerCanvas.GridlineColor = color;
            }
        }

        // Return true if selected.
        // ----- legendControl cannot be null.
        public bool IsLegendFrameSelected(LegendControl legendControl)
        {
            if (_designerCanvas != null)
            {
                foreach (DesignerItem item in _designerCanvas.SelectedItems)
                {
                    if (item != null && item.Content == legendControl)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // Set the legend visibility.
        // Note: Does not modify selections!
        // Note: Does nothing if visibility did not actually change!
        // ----- legendControl cannot be null.
        public void SetLegendVisibility(LegendControl legendControl, bool bVisible)
        {
            if (_designerCanvas != null)
            {
                /* Note: Another way to do this is to create a new class that inherits Thumb, 
                 * and contains a property for holding the corresponding layer id. */
                foreach (DesignerItem item in _designerCanvas.Children)
                {
                    if (item != null && item.Content == legendControl)
                    {
                        // Hidden frames keep their element in the visual tree and in Children, so
                        // frame indices passed to the controller do not shift.
                        Visibility visibility = bVisible ? Visibility.Visible : Visibility.Hidden;
                        if (visibility != item.Visibility)
                        {
                            item.Visibility = visibility;
                            if (!bVisible)
                            {
                                // Remove this frame from selection
                                _designerCanvas.RemoveDesignerItemFromSelection(item);
                            }
                            NotifyWinContentsChanged();
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cancel the contextmenu request if the source is the thumb of a designer item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LegendDesignerPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            Visual source = e.OriginalSource as Visual;
            if (source != null)
            {
                source = MiVisualTreeHelper.FindParent<Visual>(source);
                if (source != null)
                {
                    // Right-clicks on resize thumbs or repeat buttons do not raise the context
                    // menu request.
                    if (source.GetType() != typeof(Thumb) &&
                        source.GetType() != typeof(RepeatButton))
                    {
                        // fire the context menu request
                        Controller?.OnContextMenuRequested();
                        e.Handled = false;
                    }
                }
            }
            // Errors are reported only when some handler has already marked the event handled.
            if (e.Handled)
            {
                // We got a real error
                // Show the errors
                Controller?.ReportErrors(true);
            }
        }

        public void ShowHideGuidelines(bool show)
        {
            if (_designerCanvas == null)
            {
                return;
            }
            if (_designerCanvas.ShowOrHideGuideLinesCommand.CanExecute(null))
            {
                _designerCanvas.ShowOrHideGuideLinesCommand.Execute(show);
            }
        }

        public void RemoveAllGuidelines()
        {
            if (_designerCanvas == null)
            {
                return;
            }
            if (_designerCanvas.RemoveAllGuideLinesCommand.CanExecute(null))
            {
                _designerCanvas.RemoveAllGuideLinesCommand.Execute(null);
            }
        }

        public void FrameProperties()
        {
            if (_designerCanvas == null)
            {
                return;
            }
            if (FramePropertiesCommand.CanExecute(null))
            {
                FramePropertiesCommand.Execute(Controller);
            }
        }

        protected void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FrameProperties();
        }

        
        // Set the legend position.
        // Return true if set.
        // Return false if not set - legend not found.
        public bool SetLegendPosition(LegendControl legend, double x, double y)
        {
            Point pt = new Point(x * WpfHelper.GetWpfDeviceIndPixel, y * WpfHelper.GetWpfDeviceIndPixel);
            DesignerItem designerItem = GetDesignerItemForLegendControl(legend);
            if (designerItem != null)
            {
                // Negative positions are clamped to 0 so a frame cannot be placed above or left of
                // the canvas origin.
                _designerCanvas.SetItemPosition(designerItem, Math.Max(0, pt.X), Math.Max(0, pt.Y));
                return true;
            }
            return false;
        }

        // Get the legend position.
        // Return true if found.
        // Return false if not found - legend not found.
        public bool GetLegendPosition(LegendControl legend, ref double x, ref double y)
        {
            DesignerItem designerItem = GetDesignerItemForLegendControl(legend);
            if (designerItem != null)
            {
                _designerCanvas.GetItemPosition(designerItem, out x, out y);
                // Converts WPF units back to host units, the inverse of the scaling in
                // SetLegendPosition.
                x *= WpfHelper.DeviceIndependentPixelValue;
                y *= WpfHelper.DeviceIndependentPixelValue;
                return true;
            }
            return false;
        }

        
        // Get the legend height
        // Return valid coordinate if successful.
        // Return zero if not successful.
        public double GetLegendHeight(LegendControl legend)
        {
            DesignerItem designerItem = GetDesignerItemForLegendControl(legend);
            if (designerItem != null)
            {
                double height = designerItem.Height;
                // Height is NaN while the container is auto-sized, so the laid-out ActualHeight is
                // reported instead. That value is 0 before the first layout pass.
                if (Double.IsNaN(height))
                {
                    System.Diagnostics.Debug.WriteLine("WARNING: GetLegendHeight has retrieved a NaN value from DesignerItem.Height. Returning ActualHeight instead.");
                    height = designerItem.ActualHeight;
                }
                height *= WpfHelper.DeviceIndependentPixelValue;
                return height;
            }
            return 0;
        }
        // Get the legend width
        // Return valid coordinate if successful.
        // Return zero if not successful.
        public double GetLegendWidth(LegendControl legend)
        {
            DesignerItem designerItem = GetDesignerItemForLegendControl(legend);
            if (designerItem != null)
            {
                double width = designerItem.Width;
                // Width is NaN when auto-sized, which SetContainerHeight sets deliberately, so
                // ActualWidth is used.
                if (Double.IsNaN(width))
                {
                    System.Diagnostics.Debug.WriteLine("WARNING: GetLegendWidth has retrieved a NaN value from DesignerItem.Width. Returning ActualWidth instead.");
                    width = designerItem.ActualWidth;
                }
                width *= WpfHelper.DeviceIndependentPixelValue;
                return width;
            }
            return 0;
        }

        public bool MoveSelectedLegendFrames(double xOffset , double yOffset, bool largeMove)
        {
            bool moveResult = false;
            if (_designerCanvas != null)
            {
                moveResult = _designerCanvas.MoveSelectedDesignerItems(xOffset, yOffset, largeMove);
            }
            return moveResult;
        }


        // Get the DesignerItem corresponding to the specified LegendControl.
        // Return null if not found.
        private DesignerItem GetDesignerItemForLegendControl(LegendControl legend)
        {
            // The DesignerItem is the parent of the legend control, and is the only child.
            foreach (DesignerItem designerItem in _designerCanvas.Children)
            {
                if (designerItem != null && designerItem.Content == legend)
                {
                    return designerItem;
                }
            }
            return null;
        }

        public bool CanRemoveAllGuideLines {  get
        {
            return _designerCanvas != null && _designerCanvas.RemoveAllGuideLinesCommand.CanExecute(null);
        }}

        public bool CanRemoveFrames { get
        {
            return _designerCanvas != null && _designerCanvas.SelectedItems.Count > 0;
        }}

        public bool CanEditProperties { get
        {
            return _designerCanvas != null && FramePropertiesCommand.CanExecute(null);
        }}


        // Show or hide the toolbar.
        // Note: This does not maintain explicit state, so if the user closes the toolbar itself, this will not know about it.
        // If this does get called when the toolbar is not in the correct state, then it will synchronize.
        public bool IsToolBarVisible
        {
            get
            {
                return _toolBarTray.Visibility == Visibility.Visible;
            }
            set
            {
                if (IsToolBarVisible != value)
                {
                    // The border is hidden together with the tray so the toolbar row collapses to
                    // zero height.
                    _toolBarTray.Visibility = _toolBarBorder.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Simple hack to restore the title text when you can't resize the dock
        /// Works around problem of controls disappearing when too many icons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolbarSizechanged(object sender, SizeChangedEventArgs e)
        {
            ToolBar toolBar = sender as ToolBar;
            if (toolBar != null)
            {
                // OverflowButton is a named part of the ToolBar template. If it is not found, the
                // header is left untouched.
                ToggleButton overflowButton = toolBar.Template.FindName("OverflowButton", toolBar) as ToggleButton;

                if (overflowButton != null)
                {
                    if (overflowButton.IsEnabled)
                    {
                        // While items overflow, the header text is shown so the toolbar stays
                        // identifiable.
                        switch (toolBar.Name)
                        {
                            case "ToolBar_Grid":
                                toolBar.Header = Resource.LG_GRID;
                                break;
                            case "ToolBar_Guidelines":
                                toolBar.Header = Resource.LG_GUIDELINES;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (_iToolBarSizeChangedCount < 2)
                    {
                        toolBar.Header = "";
                    }

                    _iToolBarSizeChangedCount++;

                }
            }
        }

        private void SetContainerHeight(DesignerItem item, double height)
        {
            if (item != null && height > 0)
            {
                item.Height = height;
                // Only the height is fixed. Width returns to auto so the frame can still be
                // resized horizontally.
                item.Width = Double.NaN;  // keep width auto, resizable
            }
        }

        // Set the legend height
        public bool SetLegendHeight(LegendControl legend, double height)
        {
            if (legend != null)
            {
                // The request is stored on the legend so that AddLegend reapplies it if the frame
                // is added later. The height is applied at once only when the frame is already on
                // the canvas.
                double desiredHeight = height * WpfHelper.GetWpfDeviceIndPixel;
                legend.ContainerHeightRequested = desiredHeight;
                DesignerItem designerItem = GetDesignerItemForLegendControl(legend);
                if (designerItem != null)
                {
                    SetContainerHeight(designerItem, desiredHeight);
                    return true;
                }
            }
            return false;
        }

        // Set the legend number of columns.
        // Note that there is no exclusive set and get function for columns, as it is a display integer only - 
        // and there is no need to sustain display state across callback invocations.
        public void SetLegendColumns(LegendControl legend, int numColumns)
        {
            if (legend != null && numColumns > 0 && numColumns != legend.ColumnsNumber)
            {
                legend.ColumnsRequested = numColumns;
                // Make up new width and height so that extra space is eliminated
                System.Windows.Size s = legend.MeasureDesiredSize();
                DesignerItem designerItem = GetDesignerItemForLegendControl(legend);
                if (designerItem != null)
                {
                    designerItem.Height = s.Height;
                    designerItem.Width = s.Width;
                }
            }
        }

        // Get/set the legend order.
        // Return false if error.
        public bool SetLegendOrder(LegendControl legend, Order orderType)
        {
            if (legend != null)
            {
                try
                {
                    legend.LabelOrder = orderType;
                    return true;
                }
                catch (ApplicationException e)
                {
                    // Only ApplicationException is caught and turned into a false result. Other
                    // exceptions propagate to the caller.
                    System.Diagnostics.Debug.WriteLine("Legend designer: (setting legend order) Logical exception: " + e.ToString());
                    return false;
                }
            }
            return false;
        }

        // Set a row display index
        public bool SetLegendRowDisplayIndex(LegendControl legend, int rowIndexToChange, int newDisplayIndex)
        {
            if (legend != null && legend.SetRowDisplayIndex(rowIndexToChange, newDisplayIndex))
            {
                return true;
            }
            return false;
        }

        public void UpdateControl(LegendControl legend, bool bUpdateRowDisplay)
        {
            if (legend != null)
            {
                if (bUpdateRowDisplay)
                {
                    legend.RefreshView();
                }

                // The container height is refitted only when columns were requested or a reference
                // sample exists. Otherwise the current height is kept.
                if (legend.ColumnsRequested > 0 || legend.ReferenceSample != null)
                {
                    // Make up new width and height so that extra space is eliminated
                    System.Windows.Size size = legend.MeasureDesiredSize();
                    DesignerItem designerItem = GetDesignerItemForLegendControl(legend);
                    if (designerItem != null)
                    {
                        this.SetContainerHeight(designerItem, size.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Reset the toolbar size change count when the toolbar tray is resized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolbarTraySizeChanged(object sender, SizeChangedEventArgs e)
        {
            _iToolBarSizeChangedCount = 0;
        }

        private void RefreshButtonClicked(object sender, RoutedEventArgs e)
        {
            if (Controller != null)
            {
                Controller.QuickRefresh();
            }
            OnToolbarControlClicked(sender, e);
        }

        public bool GetVisibleSize(ref double width, ref double height)
        {
            var bSuccess = false;
            if (_designerCanvas != null)
            {
                // The canvas parent is a ScrollContentPresenter only while it sits in a
                // ScrollViewer. Otherwise the sizes are left unchanged and false is returned.
                var container = VisualTreeHelper.GetParent(_designerCanvas);
                var scrollContainer = container as System.Windows.Controls.ScrollContentPresenter;
                if (scrollContainer != null)
                {
                    width = scrollContainer.ScrollOwner.ViewportWidth;
                    height = scrollContainer.ScrollOwner.ViewportHeight;
                    bSuccess = true;
                }
            }
            return bSuccess;
        }

        public void DisableLegendDesignerWindow()
        {
            if (_designerCanvas != null)
            {
                _designerCanvas.IsEnabled = false;
            }
            if (_toolBarTray != null)
            {
                _toolBarTray.IsEnabled = false;
            }
        }
        public ICommand FramePropertiesCommand { 
            get
            {
                // Created on first use, so the XAML binding and the code share one command
                // instance.
                return _framePropertiesCommand ?? (_framePropertiesCommand = new RelayCommand(FrameProperties, CanFrameProperties));
            }          
        }

        private bool CanFrameProperties(object o)
        {
            // Frame properties apply to exactly one selected frame.
            return _designerCanvas.SelectedItems.Count == 1;
        }


        public void FrameProperties(object o)
        {
            ILegendDesignerController controller = o as ILegendDesignerController;
            if (controller == null)
            {
                return;
            }
            
            if (_designerCanvas.SelectedItems.Count == 1)
            {
                UIElement element = _designerCanvas.SelectedItems[0] as UIElement;
                // Frames are identified to the controller by their position in Children, so the
                // canvas child order must match the controller's frame order.
                int index = _designerCanvas.Children.IndexOf(element);
                if (index >= 0)
                {
                    controller.OnFramePropertiesDialog(index);
                }
            }
        }

        public ICommand ModifyThematicCommand
        {
            get
            {
                return _modifyThematicCommand ?? (_modifyThematicCommand = new RelayCommand(ModifyThematic, CanModifyThematic));
            }
        }

        private bool CanModifyThematic(object o)
        {
            if (_designerCanvas == null)
            {
                return false;
            }
            if (Controller == null)
            {
                return false;
            }
            
            if (_designerCanvas.SelectedItems.Count != 1)
            {
                return false;
            }

            bool result = false;
            UIElement element = _designerCanvas.SelectedItems[0] as UIElement;
            int index = _designerCanvas.Children.IndexOf(element);
            if (index >= 0)
            {
                // Only frames the controller reports as theme frames can be edited this way.
                result = Controller.IsThemeFrame(index);
            }
            
            return result;
        }


        public void ModifyThematic(object o)
        {
            if (Controller == null)
            {
                return;
            }
            // The conditions are checked again because Execute can be called without CanExecute.
            if (!CanModifyThematic(o))
            {
                return;
            }

            UIElement element = _designerCanvas.SelectedItems[0] as UIElement;
            int index = _designerCanvas.Children.IndexOf(element);
            if (index >= 0)
            {
                Controller.OnModifyThematics(index);
            }

        }

        private void CheckBoxKeyboardFocusChanged(object sender, KeyboardFocusChangedEventArgs e)
        {
            CheckBox checkbox = sender as System.Windows.Controls.CheckBox;
            if (checkbox == null)
            {
                return;
            }
            if (e.NewFocus == checkbox)
            {
                // The original brush is saved when focus arrives and restored when it leaves. Only
                // one brush is kept, so this suits a single check box.
                _checkBoxBrush = checkbox.BorderBrush;
                checkbox.BorderBrush = SystemColors.HighlightBrush;
            }
            else
            {
                if (_checkBoxBrush != null)
                {
                    checkbox.BorderBrush = _checkBoxBrush;
                }
            }
        }

        private void OnToolbarControlClicked(object sender, RoutedEventArgs e)
        {
            // Ok, we clicked it, so -
            // Take the keyboard focus off of the toolbar control
            // It may already have gotten keyboard focus.
            // If we leave focus and the focused item is disabled, then
            // the legend colors will disappear.  BAD.

            ButtonBase button = sender as ButtonBase;
            if (button != null)
            {
                // Focus moves to the clicked control itself, taking it off whatever control
                // previously held focus.
                button.Focus();
            }
        }
    }
}
