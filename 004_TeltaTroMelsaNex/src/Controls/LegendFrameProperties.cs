using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows.Data;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// What the frame properties dialog edits for one legend frame: title, subtitle, fonts,
    /// number of columns, record counts and the label rows with their order and visibility. The
    /// host fills it from the frame, shows the dialog and copies it back. Row order follows the
    /// same rules as LegendControl.LabelOrder.
    /// </summary>
    public class LegendFrameProperties : INotifyPropertyChanged
    {
        #region INPC

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        #endregion

        private string _title;
        private string _subtitle;
        private int _numColumns;
        private bool _showRecordCount;
        private Order _labelOrder;

        public LegendFrameProperties(LegendFlags legendFlags)
        {
            LegendFlags = legendFlags;
            LabelRows = new ObservableCollection<LabelRow>();
            // The dialog's list shows this view, so its rows appear in LabelOrder.
            LabelRowsView = new CollectionViewSource { Source = LabelRows, Culture = Thread.CurrentThread.CurrentUICulture };
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (_title == value)
                    return;
                _title = value;
                NotifyPropertyChanged("Title");
            }
        }

        public string Subtitle
        {
            get { return _subtitle; }
            set
            {
                if (_subtitle == value)
                    return;
                _subtitle = value;
                NotifyPropertyChanged("Subtitle");
            }
        }

        public int NumColumns
        {
            get { return _numColumns; }
            set
            {
                if (_numColumns == value)
                    return;
                _numColumns = value;
                NotifyPropertyChanged("NumColumns");
            }
        }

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

        public IFontProperties TitleFontProperties { get; set; }
        public IFontProperties SubtitleFontProperties { get; set; }
        public IFontProperties LabelFontProperties { get; set; }

        #region Legend flags

        /// <summary>
        /// The frame's flags, which restrict the orders and counts the dialog offers.
        /// </summary>
        public LegendFlags LegendFlags { get; private set; }

        public bool SupportsCustomOrder { get { return LegendFlags.HasFlag(LegendFlags.SupportsCustomOrder); } }
        public bool SupportsDefaultOrder { get { return LegendFlags.HasFlag(LegendFlags.SupportsDefaultOrder); } }
        public bool SupportsLabelSorting { get { return LegendFlags.HasFlag(LegendFlags.SupportsLabelSorting); } }
        public bool HasAllOthers { get { return LegendFlags.HasFlag(LegendFlags.HasAllOthers); } }
        public bool SupportsRecordCount { get { return LegendFlags.HasFlag(LegendFlags.SupportsRecordCount); } }

        #endregion

        #region Label rows

        /// <summary>
        /// The rows in the host's order.
        /// </summary>
        public ObservableCollection<LabelRow> LabelRows { get; private set; }

        /// <summary>
        /// The rows sorted by LabelOrder.
        /// </summary>
        public CollectionViewSource LabelRowsView { get; private set; }

        /// <summary>
        /// An order the flags do not allow throws ApplicationException and leaves the order as it
        /// was, as for LegendControl.LabelOrder.
        /// </summary>
        public Order LabelOrder
        {
            get { return _labelOrder; }
            set
            {
                LegendControl.ValidateLabelOrder(value, SupportsCustomOrder, SupportsDefaultOrder, SupportsLabelSorting);
                _labelOrder = value;
                NotifyPropertyChanged("LabelOrder");
                LegendControl.SortLegendRows(LabelRowsView, LabelOrder, HasAllOthers, true);
            }
        }

        /// <summary>
        /// Set when the user moved rows by hand, so the host takes over the display indices.
        /// </summary>
        public bool LabelOrderEdited { get; set; }

        /// <summary>
        /// The row at the given position of the sorted list, or null if there is none.
        /// </summary>
        public LabelRow GetLabelRowByDisplayIndex(int displayIndex)
        {
            CollectionView view = LabelRowsView.View as CollectionView;
            if (view != null && displayIndex >= 0 && displayIndex < view.Count)
            {
                return view.GetItemAt(displayIndex) as LabelRow;
            }
            return null;
        }

        /// <summary>
        /// Sorts the list again after display indices changed.
        /// </summary>
        public void RefreshView()
        {
            LabelRowsView.View.Refresh();
        }

        #endregion
    }
}
