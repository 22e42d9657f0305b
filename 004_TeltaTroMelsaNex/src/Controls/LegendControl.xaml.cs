/*
 * Shows a legend whose rows live in one observable collection exposed through two collection views
 * over the same source. The first view filters by IsVisible and is the DataContext. The second is
 * unfiltered and serves index-based row access. Both are re-sorted whenever LabelOrder is set.
 * Layout goes through a ColumnPanel found in the visual tree: Loaded applies a fixed column count,
 * and a positive requested height switches to best fit. When UseSharedSizeColumns is on, each
 * LayoutUpdated measures every row's text blocks and then gives matching blocks a common width, so
 * the columns line up across rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Linq;
using TeltaTro.MelsaNex.Base;
using System.Collections.ObjectModel;

namespace TeltaTro.MelsaNex.Controls
{
	/// <summary>
	/// Interaction logic for LegendControl.xaml
	/// </summary>
	public partial class LegendControl : INotifyPropertyChanged
	{
        #region INPC

        /// <summary>
        /// Raised by NotifyPropertyChanged; bindings in the control's markup listen here, so the
        /// names passed must match property names exactly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the property name as a plain string, so renaming a property without updating its
        /// call leaves bindings stale with no compile error.
        /// </summary>
        private void NotifyPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        #endregion

        #region Fields

        private string _title;
		private string _subtitle;
        private ISwatchDrawing _referenceSample;
        private double _referenceSampleWidth;
        private double _referenceSampleHeight;
        /// <summary>
        /// Starts fully opaque so a legend that never sets BitmapOpacity draws its bitmaps
        /// unchanged.
        /// </summary>
        private double _bitmapOpacity = 1.0;
        private Order _labelOrder;
        private LegendFlags _legendFlags;

        private bool _showRecordCount;
		/// <summary>
		/// Zero means no fixed column count was requested; the Loaded handler applies a fixed
		/// arrangement only when this is positive.
		/// </summary>
		private int _columnsRequested;
		/// <summary>
		/// Clamped to zero or more by its setter; only a positive value triggers automatic column
		/// arrangement.
		/// </summary>
		private double _containerHeightRequested;
		private TextAlignment _titleTextAlignment;

		/// <summary>
		/// Becomes true only after SetTitleFont succeeds and is never set back to false in this
		/// class.
		/// </summary>
		public bool TitleFontEdited { get; protected set; }
		public bool SubtitleFontEdited { get; protected set; }

        /// <summary>
        /// Padding added to the measured width of each "_to" text block so the joining text keeps
        /// some space on either side.
        /// </summary>
        private const int ToColExtraSpace = 12;
        /// <summary>
        /// Running maxima of measured text widths for the range columns; LegendControlLayoutUpdated
        /// zeroes them, GetDesiredColumnSizes raises them and SetDesiredColumnSizes applies them.
        /// </summary>
        private double _maxRangeFromIntWidth;
        private double _maxRangeFromDecWidth;
        private double _maxToWidth;
        private double _maxRangeToIntWidth;
        private double _maxRangeToDecWidth;

        /// <summary>
        /// Padding added to the measured width of every "_binCount" block before it is compared
        /// with the running maximum.
        /// </summary>
        private const int BinCountColExtraSpace = 8;
        /// <summary>
        /// The widest "_labelOne" text; SetDesiredColumnSizes can raise it to the total range width
        /// so plain and range rows span the same width.
        /// </summary>
        private double _maxLabelWidth;
        private double _maxBinCountWidth;

		#endregion

		#region Constructors

		/// <summary>
		/// LegendFlags is assigned before Initialize, so its change notifications fire while
		/// nothing is bound yet.
		/// </summary>
		public LegendControl(LegendFlags legendFlags)
		{
		    LegendFlags = legendFlags;
		    Initialize();
		}

		/// <summary>
		/// Title and Subtitle go through their setters, so an empty string is stored as null.
		/// </summary>
		public LegendControl(LegendFlags legendFlags, string title, string subtitle)
		{
		    LegendFlags = legendFlags;
		    Title = title;
			Subtitle = subtitle;
			Initialize();
		}

		/// <summary>
		/// The row collection and both views must exist before InitializeComponent, because markup
		/// bindings resolve against the DataContext assigned here. Both views share LegendRows as
		/// their source, so a row added there shows up in each.
		/// </summary>
		private void Initialize()
		{
		    Loaded += LegendControlLoaded;
		    LayoutUpdated += LegendControlLayoutUpdated;
		    LegendRows = new ObservableCollection<LegendRowVm>();
		    // The view's culture is the current UI culture, which is what label sorting uses when
		    // it compares strings.
		    LegendRowsView = new CollectionViewSource { Source = LegendRows, Culture = Thread.CurrentThread.CurrentUICulture };
		    LegendRowsView.Filter += LegendRowsViewFilter;
		    DataContext = LegendRowsView.View;
		    LegendRowsUnfilteredView = new CollectionViewSource { Source = LegendRows, Culture = Thread.CurrentThread.CurrentUICulture };
		    InitializeComponent();
		}

		/// <summary>
		/// Items that are not LegendRowVm keep the default Accepted value, which is true. The
		/// filter runs when the view refreshes, so after changing IsVisible call RefreshView to
		/// apply it.
		/// </summary>
		private static void LegendRowsViewFilter(object sender, FilterEventArgs e)
		{
		    var row = e.Item as LegendRowVm;
			if (row == null)
				return;
			e.Accepted = row.IsVisible;
		}

		#endregion

		#region Properties

		public string Title
		{
			get { return _title; }
			set
			{
			    // Null and empty are both stored as null, so switching between them raises no
			    // change notification.
			    string title = string.IsNullOrEmpty(value) ? null : value;
			    if (_title == title)
					return;
				_title = title;

				NotifyPropertyChanged("Title");
			}
		}

		public string Subtitle
		{
			get { return _subtitle; }
			set
			{
			    string subtitle = string.IsNullOrEmpty(value) ? null : value;
			    // Same normalisation as Title: an empty subtitle is stored as null and compares
			    // equal to it.
			    if (_subtitle == subtitle)
					return;
				_subtitle = subtitle;

				NotifyPropertyChanged("Subtitle");
			}
		}

        /// <summary>
        /// The sample image for the reference item in the legend.
        /// </summary>
        /// <remarks>Setting this property causes the displayed image to change</remarks>
        public ISwatchDrawing ReferenceSample
        {
            get { return _referenceSample; }
            set
            {
                // The same instance returns early, so it is not frozen again and no notification
                // is raised.
                if (_referenceSample == value)
                    return;
                // The sample is frozen before it is stored and announced, so listeners only ever
                // see the frozen object.
                if (value != null)
                    value.Freeze();
                _referenceSample = value;
                NotifyPropertyChanged("ReferenceSample");
                // The size is copied from the sample only when it is non-null; clearing the sample
                // leaves the last width and height in place.
                if (_referenceSample != null)
                {
                    ReferenceSampleWidth = _referenceSample.Width;
                    ReferenceSampleHeight = _referenceSample.Height;
                }
            }
        }

        /// <summary>
        /// The width of the sample image for the reference item in the legend.
        /// </summary>
        /// <remarks>Setting this property causes the displayed image to change</remarks>
        public double ReferenceSampleWidth
        {
            get { return _referenceSampleWidth; }
            set
            {
                // Equal values per WpfHelper.DoublesEqual are ignored, so redundant sets raise no
                // notification.
                if (WpfHelper.DoublesEqual(_referenceSampleWidth, value))
                    return;
                _referenceSampleWidth = value;
                NotifyPropertyChanged("ReferenceSampleWidth");
            }
        }

        /// <summary>
        /// The height of the sample image for the reference item in the legend.
        /// </summary>
        /// <remarks>Setting this property causes the displayed image to change</remarks>
        public double ReferenceSampleHeight
        {
            get { return _referenceSampleHeight; }
            set
            {
                if (WpfHelper.DoublesEqual(_referenceSampleHeight, value))
                    return;
                _referenceSampleHeight = value;
                NotifyPropertyChanged("ReferenceSampleHeight");
            }
        }

        /// <summary>
        /// Gets or sets the opacity of the bitmap in legend
        /// </summary>
        public double BitmapOpacity
        {
            get { return _bitmapOpacity; }

            set
            {
                // Uses the same equality check as the sample size setters; only a real change
                // notifies the binding.
                if (WpfHelper.DoublesEqual(_bitmapOpacity, value))
                    return;

                _bitmapOpacity = value;
                NotifyPropertyChanged("BitmapOpacity");
            }
        }

        /// <summary>
        /// Controls the order in which the legend rows appear.
        /// </summary>
        public Order LabelOrder
        {
            get { return _labelOrder; }

            set
            {
                // Validation throws before the field changes, so an invalid order leaves the
                // current order and sort as they were. There is no equality check, so setting the
                // current value sorts again.
                ValidateLabelOrder(value, SupportsCustomOrder, SupportsDefaultOrder, SupportsLabelSorting);
                _labelOrder = value;
                NotifyPropertyChanged("LabelOrder");
                // Only the filtered view's call adjusts the "all others" row's DisplayIndex. The
                // unfiltered view passes false, so that adjustment happens once per set.
                SortLegendRows(LegendRowsView, LabelOrder, HasAllOthers, true);
                SortLegendRows(LegendRowsUnfilteredView, LabelOrder, HasAllOthers, false);
            }
        }

        /// <summary>
        /// Throws an exception if the value is inconsistent with the legend flags
        /// </summary>
        /// <param name="value">The value to validate</param>
        /// <param name="supportsCustomOrder">Does this legend type support custom order of legend rows?</param>
        /// <param name="supportsDefaultOrder">Does this legend type support the default order of legend rows?</param>
        /// <param name="supportsLabelSorting">Does this legend type support sorting of the legend rows by label text as well as the default order?</param>
        public static void ValidateLabelOrder(Order value, bool supportsCustomOrder, bool supportsDefaultOrder, bool supportsLabelSorting)
        {
            // Custom requires SupportsCustomOrder, and LabelAscending or LabelDescending require
            // SupportsLabelSorting. Ascending and Descending are allowed only when label sorting
            // is not supported, and Default requires SupportsDefaultOrder. Any other value passes.
            // The exceptions carry no message.
            switch (value)
            {
                case Order.Custom:
                    if (!supportsCustomOrder)
                        throw new ApplicationException();
                    break;
                case Order.LabelAscending:
                case Order.LabelDescending:
                    if (!supportsLabelSorting)
                        throw new ApplicationException();
                    break;
                case Order.Ascending:
                case Order.Descending:
                    if (supportsLabelSorting)
                        throw new ApplicationException();
                    break;
                case Order.Default:
                    if (!supportsDefaultOrder)
                        throw new ApplicationException();
                    break;
            }
        }

        #region Legend flags
        /// <summary>
        /// Contains flags that can be used to inform and restrict the UI.
        /// </summary>
        public LegendFlags LegendFlags
        {
            get { return _legendFlags; }
            private set
            {
                if (_legendFlags == value)
                    return;
                // The old flags are kept so that properties tied to flags being cleared are
                // notified, as well as those tied to flags being set.
                var changedFlags = _legendFlags;
                _legendFlags = value;
                // Every flag set in either the old or the new value is announced. A flag set in
                // both is announced twice, and one set in neither is not announced. Example: old
                // HasAllOthers, new SupportsRecordCount → both properties notify.
                FireLegendFlagsEvents(changedFlags);
                FireLegendFlagsEvents(_legendFlags);
            }
        }

        /// <summary>
        /// Maps each set bit to the derived boolean property that reads it, so bindings on
        /// SupportsCustomOrder and similar properties re-query LegendFlags.
        /// </summary>
        private void FireLegendFlagsEvents(LegendFlags legendFlags)
        {
            if (legendFlags.HasFlag(LegendFlags.HasAllOthers))
                NotifyPropertyChanged("HasAllOthers");
            if (legendFlags.HasFlag(LegendFlags.SupportsRecordCount))
                NotifyPropertyChanged("SupportsRecordCount");
            if (legendFlags.HasFlag(LegendFlags.SupportsCustomOrder))
                NotifyPropertyChanged("SupportsCustomOrder");
            if (legendFlags.HasFlag(LegendFlags.SupportsDefaultOrder))
                NotifyPropertyChanged("SupportsDefaultOrder");
            if (legendFlags.HasFlag(LegendFlags.SupportsLabelSorting))
                NotifyPropertyChanged("SupportsLabelSorting");
        }

        /// <summary>
        /// True if it's possible to re-order the legend rows
        /// </summary>
        public bool SupportsCustomOrder { get { return LegendFlags.HasFlag(LegendFlags.SupportsCustomOrder); } }

        /// <summary>
        /// True if there's support for default ordering of the rows
        /// </summary>
        public bool SupportsDefaultOrder { get { return LegendFlags.HasFlag(LegendFlags.SupportsDefaultOrder); } }

        /// <summary>
        /// True if it's possible to sort the legend rows by their labels.
        /// </summary>
        public bool SupportsLabelSorting { get { return LegendFlags.HasFlag(LegendFlags.SupportsLabelSorting); } }

        /// <summary>
        /// True if there's an 'all others' row
        /// </summary>
        public bool HasAllOthers { get { return LegendFlags.HasFlag(LegendFlags.HasAllOthers); } }

        /// <summary>
        /// True if it's possible to display the number of records that fall into each individual row
        /// </summary>
        public bool SupportsRecordCount { get { return LegendFlags.HasFlag(LegendFlags.SupportsRecordCount); } }
        #endregion

        /// <summary>
        /// Holds the on/off state and notifies; whether counts can be shown at all is reported
        /// separately by SupportsRecordCount.
        /// </summary>
        public bool ShowRecordCount
        {
            get { return _showRecordCount; }
            set
            {
                if (_showRecordCount == value)
                    return;
                _showRecordCount = value;
                NotifyPropertyChanged("ShowRecordCount");
            }
        }


        public int ColumnsRequested
        {
            get { return _columnsRequested; }
            set
            {
                // Negative requests are clamped to zero. This property raises no change
                // notification, and the new value takes effect at the next Loaded or
                // MeasureDesiredSize.
                int cols = value > 0 ? value : 0;
                if (_columnsRequested == value)
                    return;
                _columnsRequested = cols;
            }
        }

        public double ContainerHeightRequested
        {
            get { return _containerHeightRequested; }
            set
            {
                // A negative height is stored as zero. A positive height calls AutoArrangeColumns,
                // which resets ColumnsRequested to zero, so a height request overrides any fixed
                // column count.
                var height = value > 0.0 ? value : 0.0;
                if (WpfHelper.DoublesEqual(_containerHeightRequested, height))
                    return;
                _containerHeightRequested = height;
                if (ContainerHeightRequested > 0)
                {
                    AutoArrangeColumns();
                }
            }
        }

		public int ColumnsNumber
		{
			get
			{
			    // Reads the live ColumnPanel, so the result is zero until that panel exists in the
			    // visual tree.
			    var itemsPanel = MiVisualTreeHelper.FindChild<ColumnPanel>(this);
				return itemsPanel != null ? itemsPanel.ColumnCount : 0;
			}
		}

		//changes ColumnRquested to zero, and auto generates the columns.
		public void AutoArrangeColumns()
		{
		    // Without a ColumnPanel this returns early and ColumnsRequested is left unchanged.
		    var itemsPanel = MiVisualTreeHelper.FindChild<ColumnPanel>(this);
		    if (itemsPanel == null)
		        return;
		    ColumnsRequested = 0;
            // Only visible rows are counted, because hidden rows are filtered out of the bound
            // view the panel lays out.
            int rowCount = LegendRows.Count(row => row.IsVisible);
            // Best fit receives zero as the column count and picks its own count from the row
            // count; InvalidateMeasure makes the panel lay out again with it.
            itemsPanel.SetColumnArrangement(ColumnArrangement.BestFit, 0, rowCount);
            itemsPanel.InvalidateMeasure();
        }

		private void LegendControlLoaded(object sender, RoutedEventArgs e)
		{
		    var itemsPanel = MiVisualTreeHelper.FindChild<ColumnPanel>(this);
			// A fixed arrangement is applied only when columns were requested; otherwise the panel
			// keeps its current arrangement. Example: 10 visible rows and 3 requested columns call
			// SetColumnArrangement(FixedColumns, 3, 10).
			if ((itemsPanel != null) && (ColumnsRequested > 0))
			{
                int rowCount = LegendRows.Count(row => row.IsVisible);
                itemsPanel.SetColumnArrangement(ColumnArrangement.FixedColumns, ColumnsRequested, rowCount);
                itemsPanel.InvalidateMeasure();
            }
		}

		public TextAlignment TitleAlignment
		{
			get { return _titleTextAlignment; }
			set
			{
				if (_titleTextAlignment == value)
					return;
				_titleTextAlignment = value;
				NotifyPropertyChanged("TitleAlignment");
			}
		}

        /// <summary>
        /// Counts every row, including hidden ones, so a legend with all rows hidden still reports
        /// items.
        /// </summary>
        public bool HasItems
        {
            get { return LegendRows.Count > 0; }
        }

		/// <summary>
		/// Collection of data items to be displayed.
		/// </summary>
        public ObservableCollection<LegendRowVm> LegendRows { get; private set; }

		/// <summary>
		/// Gets the wrapper for the view of the data items to be displayed.
		/// </summary>
		public CollectionViewSource LegendRowsView { get; private set; }

		/// <summary>
		/// Gets the wrapper for the view of the data items to be displayed that doesn't include a filter.
		/// </summary>
        private CollectionViewSource LegendRowsUnfilteredView { get; set; }

        #endregion

        /// <summary>
        /// Adds a row to the end of the legend.
        /// </summary>
        public void Add(LegendRowVm row)
        {
            LegendRows.Add(row);
        }

        /// <summary>
        /// Removes all rows from the legend
        /// </summary>
        public void RemoveAllRows()
        {
            // Each row is disposed before the collection is cleared; the clear then empties both
            // views.
            foreach (var row in LegendRows)
                row.Dispose();
            LegendRows.Clear();
        }

        public void RemoveUntaggedRows()
        {
            // ToList snapshots the untagged rows, so removing them does not disturb the
            // enumeration. The second Where uses Remove as its predicate, so each untagged row is
            // removed, and only rows whose removal succeeded are disposed. Rows tagged since
            // ClearRowTags survive.
            foreach (var row in LegendRows.Where(legendRowVm => !legendRowVm.Tag).ToList().Where(legendRowVm => LegendRows.Remove(legendRowVm)))
                row.Dispose();
        }

        public void ClearRowTags()
        {
            // Resets every row so that any row not tagged again before RemoveUntaggedRows is
            // removed by it.
            foreach (var row in LegendRows)
                row.Tag = false;
        }

        /// <summary>
        /// The arguments are checked before the null test on textBlock, so a bad family or a
        /// non-positive size throws even when there is no block. The size arrives in points and is
        /// converted with WpfHelper.PointsToWpfPixels; the method returns false when the block is
        /// null.
        /// </summary>
        private static bool SetTextBlockFont(TextBlock textBlock, string fontFamily, double size, bool bItalic, bool bBold, Color fgColor)
		{
			if (string.IsNullOrEmpty(fontFamily))
				throw new ArgumentException("Bad argument to LegendControl.SetTitleFont", "fontFamily");

			if (size <= 0)
				throw new ArgumentOutOfRangeException("size", "LegendControl.SetTitleFont");

			if (textBlock != null)
			{
				textBlock.FontFamily = new FontFamily(fontFamily);
				textBlock.FontSize = WpfHelper.PointsToWpfPixels(size);
				textBlock.FontStyle = bItalic ? FontStyles.Italic : FontStyles.Normal;
			    textBlock.FontWeight = bBold ? FontWeights.Bold : FontWeights.Normal;
				textBlock.Foreground = new SolidColorBrush(fgColor);

				return true;
			}

			return false;
		}

		private static bool GetTextBlockFont(TextBlock textBlock, out string fontFamily, out double size, out bool bItalic, out bool bBold, out Color fgColor)
		{
			bool ok = false;

			// Every output is given a defined value first, so callers get empty results instead of
			// unassigned ones when the block is null.
			fontFamily = null;
			size = 0;
			bItalic = false;
			bBold = false;
			fgColor = new Color();

			if (textBlock != null)
			{
				ok = GetFontInfo(textBlock.FontFamily, textBlock.FontSize, textBlock.FontStyle, textBlock.FontWeight, textBlock.Foreground,
					out fontFamily, out size, out bItalic, out bBold, out fgColor);
				// GetFontInfo returns the size in WPF pixels, and it is converted back to points
				// here so it matches what SetTextBlockFont accepts.
				size = WpfHelper.WpfPixelsToPoints(size);
			}

			return ok;
		}

		/// <summary>
		/// Returns false when fontFamily is null, but size is still set to fontSize. Only exactly
		/// Italic counts as italic and only exactly Bold counts as bold, so Oblique or SemiBold
		/// come back false. A non-solid brush is reported as black. The size is passed through
		/// without unit conversion.
		/// </summary>
		public static bool GetFontInfo(FontFamily fontFamily, double fontSize, FontStyle fontStyle, FontWeight fontWeight, Brush foreground, 
                                       out string fontFamilyString, out double size, out bool bItalic, out bool bBold, out Color fgColor)
		{

            fontFamilyString = null;
			size = fontSize;
			bItalic = false;
			bBold = false;
			fgColor = new Color();

			if (fontFamily != null)
			{
			    int extraInfoIndex = fontFamily.Source.IndexOf(',');
			    // A family source holding a fallback list is cut at its first comma, so only the
			    // first family name is returned. Without a comma the whole source is copied.
			    fontFamilyString = (extraInfoIndex != -1) ? fontFamily.Source.Substring(0, extraInfoIndex) : string.Copy(fontFamily.Source);
                bItalic = (fontStyle == FontStyles.Italic);
			    bBold = (fontWeight == FontWeights.Bold);
                var brush = foreground as SolidColorBrush;
                fgColor = (brush != null) ? brush.Color : Colors.Black;
				return true;
			}

			return false;
		}

		public bool SetTitleFont(string fontFamily, double size, bool bItalic, bool bBold, Color fgColor)
		{
			// The edited flag is raised only when the title block exists and the font was applied.
			if (SetTextBlockFont(_titleBlock, fontFamily, size, bItalic, bBold, fgColor))
			{
				TitleFontEdited = true;
				return true;
			}
			return false;
		}

		public bool GetTitleFont(out string fontFamily, out double size, out bool bItalic, out bool bBold, out Color fgColor)
		{
			return GetTextBlockFont(_titleBlock, out fontFamily, out size, out bItalic, out bBold, out fgColor);
		}

		public bool SetSubtitleFont(string fontFamily, double size, bool bItalic, bool bBold, Color fgColor)
		{
			// Same as SetTitleFont, but for the subtitle block and SubtitleFontEdited.
			if (SetTextBlockFont(_subtitleBlock, fontFamily, size, bItalic, bBold, fgColor))
			{
				SubtitleFontEdited = true;
				return true;
			}
			return false;
		}

		public bool GetSubtitleFont(out string fontFamily, out double size, out bool bItalic, out bool bBold, out Color fgColor)
		{
			return GetTextBlockFont(_subtitleBlock, out fontFamily, out size, out bItalic, out bBold, out fgColor);
		}

		/// <summary>
		/// Applies the font to the items panel, which is also the font GetDesiredColumnSizes
		/// measures row text with. A change here therefore alters the shared column widths at the
		/// next layout pass.
		/// </summary>
		public bool SetRowsFont(string fontFamily, double size, bool bItalic, bool bBold, Color fgColor)
		{
			if (string.IsNullOrEmpty(fontFamily))
				throw new ArgumentException("Bad argument to LegendControl.SetRowsFont", "fontFamily");

			if (size <= 0)
				throw new ArgumentOutOfRangeException("size", "LegendControl.SetRowsFont");

			if (_itemsPanel != null)
			{
				_itemsPanel.FontFamily = new FontFamily(fontFamily);
				_itemsPanel.FontSize = WpfHelper.PointsToWpfPixels(size);
				_itemsPanel.FontStyle = bItalic ? FontStyles.Italic : FontStyles.Normal;
				_itemsPanel.FontWeight = bBold ? FontWeights.Bold : FontWeights.Normal;
				_itemsPanel.Foreground = new SolidColorBrush(fgColor);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Mirrors GetFontInfo: the family is cut at the first comma, and Italic, Bold and
		/// solid-brush colour get the same treatment. The size is converted from WPF pixels back to
		/// points.
		/// </summary>
		public bool GetRowsFont(out string fontFamily, out double size, out bool bItalic, out bool bBold, out Color fgColor)
		{
			fontFamily = null;
			size = 0;
			bItalic = false;
			bBold = false;
			fgColor = new Color();

			if (_itemsPanel != null)
			{
			    int extraInfoIndex = _itemsPanel.FontFamily.Source.IndexOf(',');
			    fontFamily = (extraInfoIndex != -1) ? _itemsPanel.FontFamily.Source.Substring(0, extraInfoIndex) : string.Copy(_itemsPanel.FontFamily.Source);
                size = WpfHelper.WpfPixelsToPoints(_itemsPanel.FontSize);
				bItalic = (_itemsPanel.FontStyle == FontStyles.Italic);
                bBold = (_itemsPanel.FontWeight == FontWeights.Bold);
                var brush = _itemsPanel.Foreground as SolidColorBrush;
                fgColor = (brush != null) ? brush.Color : Colors.Black;
				return true;
			}

			return false;
		}

        public static double UnitsToInches(double units)
        {
            // Scales by WpfHelper.DeviceIndependentPixelValue; the unit of the result is whatever
            // that constant defines.
            return units * WpfHelper.DeviceIndependentPixelValue;
        }

		/// <summary>
		/// Gets the number of style items in the legend
		/// </summary>
        public int NumStyles { get { return LegendRows.Count; } }

        public int VisibleRowCount { get { return LegendRows.Count(row => row.IsVisible); } }

        /// <summary>
        /// Gets a specific row
        /// </summary>
        /// <param name="displayIndex">Defines the position within the column view of the legend</param>
        /// <param name="useDefaultOrdering">Whether to use default ordering</param>
        private LabelRow GetRow(int displayIndex, bool useDefaultOrdering)
        {
            if (displayIndex >= 0 && displayIndex < LegendRows.Count)
            {
                if (useDefaultOrdering)
                    return LegendRows[displayIndex];
                if (LegendRowsUnfilteredView.View.MoveCurrentToPosition(displayIndex))
                    return LegendRowsUnfilteredView.View.CurrentItem as LabelRow;
            }
            return null;
        }

        public bool IsRowVisible(int rowIndex, bool useDefaultOrdering)
        {
            var row = GetRow(rowIndex, useDefaultOrdering);
            return row != null && row.IsVisible;
        }

        public bool SetRowDisplayIndex(int rowIndex, int newDisplayIndex)
        {
            // The index is taken in sorted unfiltered order. A new DisplayIndex does not move the
            // row until the view is sorted or refreshed again.
            if (rowIndex >= 0 && rowIndex < LegendRows.Count)
            {
                var row = GetRow(rowIndex, false);
                if (row != null)
                {
                    row.DisplayIndex = newDisplayIndex;
                    return true;
                }
            }
            return false;
        }

        public bool SetRowVisible(int rowIndex, bool bVisible)
        {
            var row = GetRow(rowIndex, false);
            if (row != null)
            {
                // Only the flag changes here; the filtered view drops or restores the row after
                // RefreshView re-runs its filter.
                row.IsVisible = bVisible;
                return true;
            }
            return false;
        }

        public void RefreshView()
        {
            // Refreshing re-applies the IsVisible filter and the sort descriptions, so changes to
            // visibility, DisplayIndex or Label show in both views.
            LegendRowsView.View.Refresh();
            LegendRowsUnfilteredView.View.Refresh();
        }

		public string GetRowText(int rowIndex, bool useDefaultOrdering)
		{
			var row = GetRow(rowIndex, useDefaultOrdering);
		    // An out-of-range index yields an empty string rather than null.
		    if (row == null)
		        return "";
		    return row.Label;
		}

        public int GetRowDisplayIndex(int rowIndex, bool useDefaultOrdering)
        {
            var row = GetRow(rowIndex, useDefaultOrdering);
            // Minus one signals that no row exists at that position.
            if (row == null)
                return -1;
            return row.DisplayIndex;
        }

        public int GetRowOriginalIndex(int rowIndex, bool useDefaultOrdering)
        {
            var row = GetRow(rowIndex, useDefaultOrdering);
            // Returns the row's OriginalIndex, or minus one when the position is out of range.
            if (row == null)
                return -1;
            return row.OriginalIndex;
        }

        public bool SetRowText(int rowIndex, string text)
		{
			var row = GetRow(rowIndex, false);
            if (row != null)
            {
                row.Label = text;
                return true;
            }

            return false;
        }

        public int GetRowStyleType(int rowIndex, bool useDefaultOrdering)
		{
		    // Returns minus one when no row is found or the row is not a LegendRowVm.
		    var row = GetRow(rowIndex, useDefaultOrdering) as LegendRowVm;
		    if (row == null)
		        return -1;
			return row.StyleType;
		}

        /// <summary>
        /// Gets handle to the StyleDefinitions object for the row.
        /// </summary>
        public uint GetRowStyleDefsHandle(int rowIndex, bool useDefaultOrdering)
        {
            // Zero is returned when no row exists or the row has no style definitions.
            var row = GetRow(rowIndex, useDefaultOrdering) as LegendRowVm;
            if (row != null)
            {
                var tools = row.GetStyleDefs();
                if (tools!=null)
                    return tools.FHandle;
            }
            return 0;
        }


		/// <summary>
		/// Disposes every row but leaves them in LegendRows. It then detaches the filter and the
		/// Loaded and LayoutUpdated handlers that Initialize attached.
		/// </summary>
		public void FreeMemory()
		{
            for (int i = 0; i < LegendRows.Count; i++)
            {
                LegendRows[i].Dispose();
            }

            LegendRowsView.Filter -= LegendRowsViewFilter;
            Loaded -= LegendControlLoaded;
            LayoutUpdated -= LegendControlLayoutUpdated;
        }

        public Size MeasureDesiredSize()
        {
            var columnPanel = MiVisualTreeHelper.FindChild<ColumnPanel>(this);
            // A NaN size means there is no ColumnPanel to measure yet.
            if (columnPanel == null)
                return new Size(double.NaN, double.NaN);
       
            // The fixed column count is re-applied before measuring so the result reflects
            // ColumnsRequested.
            if (ColumnsRequested > 0)
            {
                int rowCount = LegendRows.Count(row => row.IsVisible);
                columnPanel.SetColumnArrangement(ColumnArrangement.FixedColumns, ColumnsRequested, rowCount);
            }
            
            //Stretch the item list to left as much as possible.
            //Especially important to avoid DesiredSize.Width bigger than ActualSize.Width
            _itemsPanel.HorizontalAlignment = HorizontalAlignment.Left;
            // UpdateLayout runs a synchronous pass so the ActualWidth and ActualHeight values read
            // below are current.
            UpdateLayout();
            
            Size itemPanelSize = columnPanel.MeasureDesiredSize();
            // Margins are added only to a valid size. A NaN width or height flows through Math.Max
            // and the sum, so the whole result becomes NaN.
            if (!double.IsNaN(itemPanelSize.Width) && !double.IsNaN(itemPanelSize.Height))
            {
                itemPanelSize.Width += _itemsPanel.Margin.Left + _itemsPanel.Margin.Right;
                itemPanelSize.Height += _itemsPanel.Margin.Top + _itemsPanel.Margin.Bottom;
            }

            Size titleBlockSize = new Size();
            if (_titleBlock != null && _titleBlock.Visibility == Visibility.Visible)
            {
                titleBlockSize.Width += _titleBlock.ActualWidth;
                titleBlockSize.Height += _titleBlock.ActualHeight;
                titleBlockSize.Width += _titleBlock.Margin.Left + _titleBlock.Margin.Right;
                titleBlockSize.Height += _titleBlock.Margin.Top + _titleBlock.Margin.Bottom;
            }

            Size subtitleBlockSize = new Size();
            if (_subtitleBlock != null && _subtitleBlock.Visibility == Visibility.Visible)
            {
                subtitleBlockSize.Width += _subtitleBlock.ActualWidth;
                subtitleBlockSize.Height += _subtitleBlock.ActualHeight;
                subtitleBlockSize.Width += _subtitleBlock.Margin.Left + _subtitleBlock.Margin.Right;
                subtitleBlockSize.Height += _subtitleBlock.Margin.Top + _subtitleBlock.Margin.Bottom;
            }

            Size refSampleSize = new Size();
            // Whether to count the sample depends on the ReferenceSample value, while the size
            // comes from the _refSample element.
            if(_referenceSample != null)
            {
                refSampleSize.Width += _refSample.ActualWidth + _refSample.Margin.Left + _refSample.Margin.Right;
                refSampleSize.Height += _refSample.ActualHeight + _refSample.Margin.Top + _refSample.Margin.Bottom;
            }

            // Parts stack vertically, so the width is the widest part and the height is the sum.
            // Example: items 200×300, title 150×20, no subtitle or sample, border 1 on each side →
            // 202×322.
            var popupSize = new Size {
                Width = Math.Max(itemPanelSize.Width, Math.Max(titleBlockSize.Width, Math.Max(subtitleBlockSize.Width, refSampleSize.Width))),
                Height = itemPanelSize.Height + titleBlockSize.Height + subtitleBlockSize.Height + refSampleSize.Height
            };

            var border = Content as Border;
            if (border != null)
            {
                popupSize.Width += border.BorderThickness.Left + border.BorderThickness.Right;
                popupSize.Height += border.BorderThickness.Top + border.BorderThickness.Bottom;
            }
            
            return popupSize;
        }

        #region Shared Size Groups

        /// <summary>
        /// Off by default; while it is false, LegendControlLayoutUpdated returns at once and the
        /// text blocks keep their own widths.
        /// </summary>
        public bool UseSharedSizeColumns { get; set; }

        /// <summary>
        /// This handler calculates sizes for the shared size group columns which are big enough to fit the content.
        /// </summary>
        /// <remarks>The LayoutUpdated event also fires when the window gets moved around</remarks>
        private void LegendControlLayoutUpdated(object sender, EventArgs e)
        {
            // LayoutUpdated also fires when the window moves, so this check keeps the measurement
            // passes from running at all when shared columns are off.
            if (!UseSharedSizeColumns)
                return;

            // The maxima restart from zero each pass, so columns can shrink when the widest text
            // gets shorter.
            _maxRangeFromIntWidth = 0.0;
            _maxRangeFromDecWidth = 0.0;
            _maxToWidth = 0.0;
            _maxRangeToIntWidth = 0.0;
            _maxRangeToDecWidth = 0.0;
            _maxLabelWidth = 0.0;
            _maxBinCountWidth = 0.0;

            var columnPanel = MiVisualTreeHelper.FindChild<ColumnPanel>(this);
            if (columnPanel == null)
                return;

            //Work out the desired sizes for the shared size group columns
            foreach (object child in columnPanel.Children)
            {
                var cp = child as ContentPresenter;
                GetDesiredColumnSizes(cp);
            }

            //Update the shared size group columns.
            foreach (object child in columnPanel.Children)
            {
                var cp = child as ContentPresenter;
                SetDesiredColumnSizes(cp);
            }
        }


        /// <summary>
        /// Text is measured with FormattedText using the items panel's font and the current
        /// culture's reading direction, not each block's own font settings. A presenter whose
        /// DataContext is a RangeLegendRowVm takes the range branch and never reaches the
        /// LegendRowVm branch.
        /// </summary>
        private void GetDesiredColumnSizes(ContentPresenter contentPresenter)
        {
            if (contentPresenter == null)
                return;
            double width;
            var typeface = new Typeface(_itemsPanel.FontFamily, _itemsPanel.FontStyle, _itemsPanel.FontWeight, _itemsPanel.FontStretch);
            double emSize = _itemsPanel.FontSize;
            Brush textBrush = _itemsPanel.Foreground;
            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
            var fd = (textInfo.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight);
            if (contentPresenter.DataContext is RangeLegendRowVm)
            {
                TextBlock rangeFromInteger = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_rangeFromInteger");
                if (rangeFromInteger != null)
                {
                    var formattedText = new FormattedText(rangeFromInteger.Text, CultureInfo.CurrentCulture, fd, typeface, emSize, textBrush);
                    width = formattedText.Width;
                    _maxRangeFromIntWidth = Math.Max(_maxRangeFromIntWidth, width);
                }

                TextBlock rangeFromDecimal = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_rangeFromDecimal");
                if (rangeFromDecimal != null)
                {
                    var formattedText = new FormattedText(rangeFromDecimal.Text, CultureInfo.CurrentCulture, fd, typeface, emSize, textBrush);
                    width = formattedText.Width;
                    _maxRangeFromDecWidth = Math.Max(_maxRangeFromDecWidth, width);
                }

                TextBlock to = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_to");
                if (to != null)
                {
                    var formattedText = new FormattedText(to.Text, CultureInfo.CurrentCulture, fd, typeface, emSize, textBrush);
                    // Example: a "_to" text 10 units wide counts as 22 after ToColExtraSpace is
                    // added.
                    width = formattedText.Width + ToColExtraSpace;
                    _maxToWidth = Math.Max(_maxToWidth, width);
                }

                TextBlock rangeToInteger = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_rangeToInteger");
                if (rangeToInteger != null)
                {
                    var formattedText = new FormattedText(rangeToInteger.Text, CultureInfo.CurrentCulture, fd, typeface, emSize, textBrush);
                    width = formattedText.Width;
                    _maxRangeToIntWidth = Math.Max(_maxRangeToIntWidth, width);
                }

                TextBlock rangeToDecimal = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_rangeToDecimal");
                if (rangeToDecimal != null)
                {
                    var formattedText = new FormattedText(rangeToDecimal.Text, CultureInfo.CurrentCulture, fd, typeface, emSize, textBrush);
                    width = formattedText.Width;
                    _maxRangeToDecWidth = Math.Max(_maxRangeToDecWidth, width);
                }

                TextBlock binCount = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_binCount");
                if (binCount != null)
                {
                    var formattedText = new FormattedText(binCount.Text, CultureInfo.CurrentCulture, fd, typeface, emSize, textBrush);
                    // Bin counts get BinCountColExtraSpace added; plain label rows below use the
                    // same padding, so both kinds of row share one bin-count maximum.
                    width = formattedText.Width + BinCountColExtraSpace;
                    _maxBinCountWidth = Math.Max(_maxBinCountWidth, width);
                }
            }
            else if (contentPresenter.DataContext is LegendRowVm)
            {
                TextBlock labelOne = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_labelOne");
                if (labelOne != null)
                {
                    var formattedText = new FormattedText(labelOne.Text, CultureInfo.CurrentCulture, fd, typeface, emSize, textBrush);
                    width = formattedText.Width;
                    _maxLabelWidth = Math.Max(_maxLabelWidth, width);
                }

                TextBlock binCount = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_binCount");
                if (binCount != null)
                {
                    var formattedText = new FormattedText(binCount.Text, CultureInfo.CurrentCulture, fd, typeface, emSize, textBrush);
                    width = formattedText.Width + BinCountColExtraSpace;
                    _maxBinCountWidth = Math.Max(_maxBinCountWidth, width);
                }
            }
        }


        /// <summary>
        /// The label and range widths are reconciled before the null check, so this runs for every
        /// child. Example: range parts 20+10+22+20+10=82 and label 100 → range-to-decimal grows by
        /// 18 to 28. With a label of 60, the label is raised to 82. After the first call the two
        /// totals are equal, so later calls change nothing.
        /// </summary>
        private void SetDesiredColumnSizes(ContentPresenter contentPresenter)
        {
            double rangeWidth = _maxRangeFromIntWidth + _maxRangeFromDecWidth + _maxToWidth + _maxRangeToIntWidth + _maxRangeToDecWidth;
            if (_maxLabelWidth > rangeWidth)
            {
                double delta = _maxLabelWidth - rangeWidth;
                _maxRangeToDecWidth += delta;
            }
            else
                _maxLabelWidth = rangeWidth;

            if (contentPresenter == null)
                return;
            if (contentPresenter.DataContext is RangeLegendRowVm)
            {
                TextBlock rangeFromInteger = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_rangeFromInteger");
                if (rangeFromInteger != null)
                {
                    rangeFromInteger.Width = _maxRangeFromIntWidth;
                    // Integer parts are right-aligned and decimal parts left-aligned, so the two
                    // halves of each number meet at the shared edge in every row.
                    rangeFromInteger.TextAlignment = TextAlignment.Right;
                }

                TextBlock rangeFromDecimal = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_rangeFromDecimal");
                if (rangeFromDecimal != null)
                {
                    rangeFromDecimal.Width = _maxRangeFromDecWidth;
                    rangeFromDecimal.TextAlignment = TextAlignment.Left;
                }

                TextBlock to = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_to");
                if (to != null)
                {
                    to.Width = _maxToWidth;
                    // The joining text is centred within its padded width.
                    to.TextAlignment = TextAlignment.Center;
                }

                TextBlock rangeToInteger = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_rangeToInteger");
                if (rangeToInteger != null)
                {
                    rangeToInteger.Width = _maxRangeToIntWidth;
                    rangeToInteger.TextAlignment = TextAlignment.Right;
                }

                TextBlock rangeToDecimal = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_rangeToDecimal");
                if (rangeToDecimal != null)
                {
                    rangeToDecimal.Width = _maxRangeToDecWidth;
                    rangeToDecimal.TextAlignment = TextAlignment.Left;
                }

                TextBlock binCount = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_binCount");
                if (binCount != null)
                {
                    binCount.Width = _maxBinCountWidth;
                    binCount.TextAlignment = TextAlignment.Right;
                }
            }
            else if (contentPresenter.DataContext is LegendRowVm)
            {
                TextBlock labelOne = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_labelOne");
                if (labelOne != null)
                {
                    // Plain rows get the reconciled label width, which equals the total range
                    // width, so their bin-count column lines up with that of range rows.
                    labelOne.Width = _maxLabelWidth;
                    labelOne.TextAlignment = TextAlignment.Left;
                }

                TextBlock binCount = MiVisualTreeHelper.FindVisualChildByName<TextBlock>(contentPresenter, "_binCount");
                if (binCount != null)
                {
                    binCount.Width = _maxBinCountWidth;
                    binCount.TextAlignment = TextAlignment.Right;
                }
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// DisplayIndex is adjusted before sorting so the new index is in place when the sort
        /// applies. DeferRefresh makes the clear and add cause one refresh when it is disposed.
        /// Default, and any order not listed, leaves no sort description, so rows show in source
        /// order.
        /// </summary>
        public static void SortLegendRows(CollectionViewSource collectionViewSource, Order labelOrder, bool hasAllOthers, bool needToAdjustDisplayIndex)
        {
            if (collectionViewSource != null)
            {
                if (needToAdjustDisplayIndex)
                    AdjustDisplayIndexForSort(collectionViewSource, labelOrder, hasAllOthers);
                using (collectionViewSource.DeferRefresh())
                {
                    collectionViewSource.SortDescriptions.Clear();
                    switch (labelOrder)
                    {
                        case Order.Ascending:
                            collectionViewSource.SortDescriptions.Add(new SortDescription("DisplayIndex", ListSortDirection.Ascending));
                            break;
                        case Order.LabelAscending:
                            collectionViewSource.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));
                            break;
                        case Order.Descending:
                            collectionViewSource.SortDescriptions.Add(new SortDescription("DisplayIndex", ListSortDirection.Descending));
                            break;
                        case Order.LabelDescending:
                            collectionViewSource.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Descending));
                            break;
                        case Order.Custom:
                            // Custom sorts by DisplayIndex ascending, as Ascending does, so a
                            // custom order is expressed by assigning DisplayIndex values.
                            collectionViewSource.SortDescriptions.Add(new SortDescription("DisplayIndex", ListSortDirection.Ascending));
                            break;
                    }
                }
            }
        }

        private static void AdjustDisplayIndexForSort(CollectionViewSource collectionViewSource, Order labelOrder, bool hasAllOthers)
        {
            // Only Ascending and Descending with an "all others" row change anything; the first
            // item of the source collection is taken to be that row.
            if ((labelOrder == Order.Ascending) || (labelOrder == Order.Descending))
            {
                if (hasAllOthers)
                {
                    LabelRow allOthers = null;
                    //The "all others" row must be taken from the source collection, since the view's enumerator
                    //returns the rows in the current sort order and may not yield it first.
                    var enumerator = collectionViewSource.View.SourceCollection.GetEnumerator();
                    if (enumerator.MoveNext())
                        allOthers = enumerator.Current as LabelRow;
                    if (allOthers != null)
                    {
                        if (labelOrder == Order.Ascending)
                        {
                            // Counts every source item, hidden ones included. Example: 5 rows give
                            // the "all others" row index 5, after indices 0 to 4, so it sorts last
                            // ascending.
                            int count = collectionViewSource.View.SourceCollection.Cast<object>().Count();
                            allOthers.DisplayIndex = count;
                        }
                        else if (labelOrder == Order.Descending)
                        {
                            // Index 0 sorts last under a descending sort, provided the other rows
                            // have higher indices.
                            allOthers.DisplayIndex = 0;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
