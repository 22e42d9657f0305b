using System;
using System.Windows;
using TeltaTro.MelsaNex.Interop;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// A legend row that owns a ToolSettingsWrapper. Disposing the row disposes the wrapper.
    /// </summary>
    public class LegendRowVm : LabelRow, IDisposable
    {
        public LegendRowVm(int origIndex, string label, bool isVisible)
            : base(origIndex, null, label, null, isVisible)
        { }

        public LegendRowVm(int origIndex, string label, int count, bool isVisible)
            : base(origIndex, null, label, count, isVisible)
        { }

        protected LegendRowVm(int origIndex, bool isVisible)
            : base(origIndex, null, null, null, isVisible)
        { }

        protected TeltaTro.MelsaNex.Interop.ToolSettingsWrapper _toolSettings;

        public bool Tag { get; set; }

        public int StyleType { get; set; }

        public int CollectionFlags { get; set; }

        private Thickness _rowMargin = new Thickness(0, 0, 6, 0);

        public Thickness RowMargin
        {
            get { return _rowMargin; }
            set
            {
                _rowMargin = value;
                NotifyPropertyChanged(@"RowMargin");
            }
        }


        /// <summary>
        /// Any previous wrapper is disposed before it is replaced, so repeated calls do not leave
        /// the old one undisposed.
        /// </summary>
        public void InitStyleDefs(uint fHandle)
        {
            if (_toolSettings != null)
                _toolSettings.Dispose();
            _toolSettings = new ToolSettingsWrapper { FHandle = fHandle};
        }

        /// <summary>
        /// This is null until InitStyleDefs is called. The row keeps ownership and disposes it in
        /// Dispose.
        /// </summary>
        public TeltaTro.MelsaNex.Interop.ToolSettingsWrapper GetStyleDefs()
        {
            return _toolSettings;
        }

        #region IDisposable Members

        ~LegendRowVm()
        {
            Dispose(false);
        }

        private bool _disposed;
        /// <summary>
        /// On the finalizer path (disposing false) _toolSettings is left alone. _disposed makes
        /// repeat calls no-ops.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Release managed resources.
                if (disposing)
                {
                    if (_toolSettings != null)
                        _toolSettings.Dispose();
                }

                // Note that this is not thread safe.
                // Another thread could start disposing the object
                // after the managed resources are disposed,
                // but before the disposed flag is set to true.

                // Indicate that the instance has been disposed.
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
