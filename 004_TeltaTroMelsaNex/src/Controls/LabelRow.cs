using System.ComponentModel;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// One row of a legend frame: its place in the host's style list, swatch, label, record count,
    /// visibility and display position. Raises PropertyChanged for every change.
    /// </summary>
    public class LabelRow : INotifyPropertyChanged
    {
        #region INPC

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        #endregion

        #region Fields

        private object _swatch;
        private string _label;
        private int? _count;
        private bool _isVisible;
        private int _displayIndex;

        #endregion

        /// <summary>
        /// The display index starts as the original index, so sorting by display index gives the
        /// host's order until the rows are reordered.
        /// </summary>
        /// <param name="origIndex">position of the row in the host's style list</param>
        /// <param name="swatch">sample image, a System.Drawing.Bitmap or an ISwatchDrawing, or null</param>
        /// <param name="label">row text</param>
        /// <param name="count">number of records in the row, or null when not counted</param>
        /// <param name="isVisible">whether the row is shown</param>
        public LabelRow(int origIndex, object swatch, string label, int? count, bool isVisible)
        {
            OriginalIndex = origIndex;
            _displayIndex = origIndex;
            _swatch = swatch;
            _label = label;
            _count = count;
            _isVisible = isVisible;
        }

        #region Properties

        /// <summary>
        /// Position of the row in the host's style list.
        /// </summary>
        public int OriginalIndex { get; private set; }

        /// <summary>
        /// Sample image shown before the text; BitmapConverter turns it into a brush.
        /// </summary>
        public object Swatch
        {
            get { return _swatch; }
            set
            {
                _swatch = value;
                NotifyPropertyChanged("Swatch");
            }
        }

        public string Label
        {
            get { return _label; }
            set
            {
                if (_label == value)
                    return;
                _label = value;
                NotifyPropertyChanged("Label");
            }
        }

        /// <summary>
        /// Number of records that fall into the row; null when the row is not counted.
        /// </summary>
        public int? Count
        {
            get { return _count; }
            set
            {
                if (_count == value)
                    return;
                _count = value;
                NotifyPropertyChanged("Count");
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value)
                    return;
                _isVisible = value;
                NotifyPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Position of the row when the legend is sorted by display index.
        /// </summary>
        public int DisplayIndex
        {
            get { return _displayIndex; }
            set
            {
                if (_displayIndex == value)
                    return;
                _displayIndex = value;
                NotifyPropertyChanged("DisplayIndex");
            }
        }

        #endregion
    }
}
