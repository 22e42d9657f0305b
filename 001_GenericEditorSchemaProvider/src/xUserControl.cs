using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Base for generated field controls; all setup is deferred to the first Loaded event.
    /// </summary>
    public abstract class xUserControl : UserControl
    {
        public xUserControl()
        {
            MetadataUICreator = null;
            ParentCollectionView = null;
            XPathList = null;
            DataBindingDetail = null;
            this.Loaded += new System.Windows.RoutedEventHandler(xUserControl_Loaded);
            isLoaded = false;
        }

        private void xUserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Loaded fires each time the control enters the visual tree; the flag keeps bindings
            // and handlers from being added twice. An exception leaves the flag false, so the
            // sequence reruns on the next Loaded, and is reported to the editor as an error, so
            // the half set up field does not pass for valid.
            try
            {
                if (!isLoaded)
                {
                    // Order matters: XPaths must be set before DoDataBinding uses them, and
                    // controls must exist before handlers are hooked.
                    DoXPathSettings();
                    UserControl_Loaded();
                    DoDataBinding();
                    SetContentChangedEventHandler();
                    isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                if (MetadataUICreator != null)
                    MetadataUICreator.AddError(GetType().Name + "#" + GetHashCode(), ex.Message);
            }
        }

        protected virtual void DoXPathSettings()
        {
            XPathList = DataBindingDetail.XPathList;
            if (ParentCollectionView != null)
            {
                XPathList = new List<XPathDefinition>();
                XPathDefinition xPathDef = null;
                foreach (XPathDefinition colXPathDef in ParentCollectionView.DataBindingDetail.XPathList)
                {
                    foreach (XPathDefinition ctlXPathDef in DataBindingDetail.XPathList)
                    {
                        // A field path is paired only with a collection path it starts with.
                        if (!ctlXPathDef.XPath.StartsWith(colXPathDef.XPath + "/"))
                            continue;
                        xPathDef = new XPathDefinition();
                        // Inside a collection view, each field path is made relative by dropping
                        // the collection path and one separator, e.g. "/a/b" and "/a/b/c" give
                        // "c".
                        xPathDef.XPath = ctlXPathDef.XPath.Substring(colXPathDef.XPath.Length + 1);
                        xPathDef.Index = ctlXPathDef.Index;
                        XPathList.Add(xPathDef);
                    }
                }
            }
        }

        public MetadataUICreator MetadataUICreator
        {
            get;
            set;
        }

        public virtual xCollectionView ParentCollectionView
        {
            get;
            set;
        }

        public List<XPathDefinition> XPathList
        {
            get;
            protected set;
        }

        protected PriorityBinding _priorityBindingWithXPath;

        public virtual DataBindingDetail DataBindingDetail
        {
            get;
            set;
        }

        protected abstract void UserControl_Loaded();
        protected abstract void DoDataBinding();

        protected virtual void SetContentChangedEventHandler()
        {
        }

        private bool isLoaded
        {
            get;
            set;
        }

        private bool IsDirty
        {
            get;
            set;
        }

        protected bool IsValid
        {
            get;
            set;
        }

        //http://www.codeproject.com/KB/WPF/Notify_Property_Changes.aspx#Raise

        // Declare the event
        internal System.EventHandler _fieldChanged;
        public event System.EventHandler RecordChanged
        {
            // http://stackoverflow.com/questions/530440/create-custom-event-in-c-sharp
            add { _fieldChanged += value; }
            remove { _fieldChanged -= value; }
        }

        internal void OnRecordChanged(object sender, EventArgs e)
        {
            // Changes are not reported while the parent xTabControl's SelectionChanged is true, so
            // they neither set IsDirty nor raise RecordChanged.
            if (ParentCollectionView == null || !(ParentCollectionView is xTabControl) || (ParentCollectionView is xTabControl && (!((ParentCollectionView as xTabControl).SelectionChanged))))
            {
                IsDirty = true;

                if (_fieldChanged != null)
                {
                    _fieldChanged(this, e);
                }
            }
        }

        public virtual void OnSaveEvent(object sender, EventArgs e)
        {
        }
    }
}
