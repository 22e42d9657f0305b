/*
 * Shows an editor web page inside a WPF control by hosting a Windows Forms WebBrowser, with the
 * page address built from scheme, host, port, path and query parts held in one UriBuilder. Script
 * on the page calls back through a scripting object. A close request becomes the bubbling
 * CloseEvent routed event, and record-change reports update IsDirty and IsValid, which raise
 * RecordChanged only when a value really changes. Navigation starts when the host element loads,
 * so URL parts should be set before that. Save returns the result of the page's cbsave script
 * function.
 */
using SchemaProviderDefinitions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using System.IO;

namespace SchemaProviderCommon
{
    /// <summary>
    /// Interaction logic for BrowserUserControl.xaml
    /// </summary>
    public partial class BrowserUserControl : UserControl, IHostedEditor, IEditor, IDisposable
    {
        #region _changed events
        /// <summary>
        /// Backing delegate for the explicitly implemented IEditor.RecordChanged, invoked by
        /// _buc_RecordChanged with null event args.
        /// </summary>
        private EventHandler _changed;
        event EventHandler IEditor.RecordChanged
        {
            add
            {
                _changed += value;
            }

            remove
            {
                _changed -= value;
            }
        }
        #endregion _changed events

        private bool _isValid = true;
        public static readonly RoutedEvent CloseEvent =
            EventManager.RegisterRoutedEvent("CloseHandler",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(BrowserUserControl));

        private UriBuilder _uriBuilder = new UriBuilder();
        private bool _isDirty = false;

        public string UrlEndpoint
        {
            get
            {
                return
                    string.Format("{0}://{1}:{2}", _uriBuilder.Scheme, _uriBuilder.Host, _uriBuilder.Port);
            }
            set
            {
                UriBuilder tmpURL = new UriBuilder(value);
                _uriBuilder.Scheme = tmpURL.Scheme;
                _uriBuilder.Host = tmpURL.Host;
                _uriBuilder.Port = tmpURL.Port;
            }
        }

        public string UrlPath
        {
            get
            {
                return _uriBuilder.Path;
            }
            set
            {
                _uriBuilder.Path = value;
            }
        }

        public string UrlQuery
        {
            get
            {
                return _uriBuilder.Query;
            }
            set
            {
                _uriBuilder.Query = value;
            }
        }

        public Uri BrowserUri
        {
            get
            {
                return _uriBuilder.Uri;
            }
            // Replaces the whole builder, so any endpoint, path or query set earlier is discarded;
            // SetUri does the same from a string.
            set
            {
                _uriBuilder = new UriBuilder(value);
            }
        }

        public void SetUri(string uriString)
        {
            _uriBuilder = new UriBuilder(uriString);
        }

        System.Windows.Forms.WebBrowser webBrowser1 = new System.Windows.Forms.WebBrowser();

        BrowserUserControlScriptObject scriptCallbackObject;

        public BrowserUserControl()
        {
            InitializeComponent();

            // The browser fills the hosting WindowsFormsHost, and the drop, context-menu and
            // shortcut features are turned off so the page acts as an embedded editor.
            webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            windowsFormsHost1.Child = webBrowser1;
            scriptCallbackObject = new BrowserUserControlScriptObject();
            scriptCallbackObject.BrowserUserControlClosedEvent += new BrowserUserControlScriptObject.ClosedEventHandler(CloseEventHandle);
            scriptCallbackObject.BrowserUserControlRecordChangedEvent += new BrowserUserControlScriptObject.RecordChangedEventHandler(RecordChangedEventHandle);
            webBrowser1.AllowWebBrowserDrop = false;
            webBrowser1.IsWebBrowserContextMenuEnabled = false;
            webBrowser1.WebBrowserShortcutsEnabled = false;

            // Page script reaches the callback object as window.external, which is how close and
            // record-change notices arrive here.
            webBrowser1.ObjectForScripting = scriptCallbackObject;
        }

        public void Navigate()
        {
            NavigateImpl();
        }

        public void Navigate(Uri uri)
        {
            BrowserUri = uri;
            NavigateImpl();
        }

        private void NavigateImpl()
        {
            // The status bar shows the full URI being loaded before navigation begins.
            UpdateStatusBar(BrowserUri.ToString());
            
            webBrowser1.Navigate(BrowserUri);
        }

        public void Dispose()
        {
            webBrowser1.Dispose();
        }

        private void CloseEventHandle(object sender, EventArgs e)
        {
            this.RaiseEvent( new RoutedEventArgs(CloseEvent) );
        }

        private void RecordChangedEventHandle(object sender, EditorEventArgs e)
        {
            // A null flag means the page did not report that state, so it keeps its current value,
            // and the page can update just one of the two.
            if (e != null)
            {
                if (e.IsDirty != null)
                    IsDirty = (bool)e.IsDirty;

                if (e.IsValid != null)
                    IsValid = (bool)e.IsValid;
            }
        }

        public event System.Windows.RoutedEventHandler CloseHandler
        {
            add { this.AddHandler(CloseEvent, value); }
            remove { this.RemoveHandler(CloseEvent, value); }
        }

        private void UpdateStatusBar(string status)
        {
            // Expects the first status bar item to hold a TextBlock; the casts throw if the XAML
            // layout differs.
            var txtBlk = (TextBlock)((StatusBarItem)statusBarBrowserUC.Items[0]).Content;
            txtBlk.Text = status;
        }

        #region IHostedEditor Members

        bool IHostedEditor.Save()
        {
            // Asks the page to save; the script's return value is cast to bool.
            return (bool)webBrowser1.Document.InvokeScript("cbsave");
        }

        #endregion

        #region IEditor Members


        bool IEditor.IsDirty
        {
            get
            {
                return this.IsDirty;
            }
            set
            {
                this.IsDirty = value;
            }
        }
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                // The equality check means that setting an unchanged value raises no notification.
                if (_isDirty != value)
                {
                    _isDirty = value;
                    _buc_RecordChanged(this, null);
                }
            }
        }
        private void _buc_RecordChanged(object sender, EventArgs e)
        {
            if (_changed != null)
                _changed(sender, e);
        }

        bool IEditor.IsValid
        {
            get
            {
                return IsValid;
            }
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }

            set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    _buc_RecordChanged(this, null);
                }
            }
        }

        #endregion

        /// <summary>
        /// Navigation waits until the browser host has loaded, then uses whatever URI parts are set
        /// by that time.
        /// </summary>
        private void windowsFormsHost1_Loaded(object sender, RoutedEventArgs e)
        {
            Navigate();
        }
    }
}
