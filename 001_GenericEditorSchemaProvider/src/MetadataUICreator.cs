/*
 * Builds the editor UI for one XML data document from a secd definition string, and tracks the
 * dirty and validity state it inherits from SchemaBase. The constructor wraps the data document in
 * an XmlDataProvider. GenerateEditor sets that provider as the target panel's DataContext, so
 * generated controls bind by XPath into that one document. The secd is parsed lazily on the first
 * use of SecdInfo. For the "edit" view the data document goes through MetadataRecordProcessor
 * before any control is built. GetEditedXml commits the focused control's pending value, raises
 * SaveEvent, runs the pre-save processing and only then reads the document's XML.
 */
using System;
using System.Windows.Input;
using System.Windows.Controls;
using System.Xml;
using SchemaProviderDefinitions;
using System.Windows.Data;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// This class is responable for cretaing visula Editor according to the information provided by secd file. 
    /// </summary>
    public class MetadataUICreator : SchemaBase
    {
        public MetadataUICreator(string strSecdDocument, XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc)
        {
            SecdDocument = strSecdDocument;
            DataDoc = dataDoc;
            XmlnsManagerForDataDoc = xmlnsManagerForDataDoc;
            // The namespace manager lets XPath bindings against this provider resolve prefixed
            // names in DataDoc.
            XmlDataProvider = new XmlDataProvider();
            XmlDataProvider.XmlNamespaceManager = XmlnsManagerForDataDoc;
            XmlDataProvider.Document = DataDoc;
        }

        public string SecdDocument
        {
            get;
            set;
        }

        public XmlDocument DataDoc
        {
            get;
            private set;
        }

        public XmlNamespaceManager XmlnsManagerForDataDoc
        {
            get;
            private set;
        }

        public XmlDataProvider XmlDataProvider
        {
            get;
            private set;
        }

        public StackPanel GenericEditorStackPanel
        {
            get;
            private set;
        }

        Secd _secdInfo = null;
        public Secd SecdInfo
        {
            get
            {
                if (_secdInfo == null)
                {
                    // Parsed on first access and cached; assigning SecdDocument afterwards does
                    // not cause a reparse.
                    _secdInfo = Secd.GetSecd(SecdDocument);
                }

                return _secdInfo;
            }
        }

        //--------------------------------------------------------------------------------
        public bool GenerateEditor(string strViewID, StackPanel parentStackPanel)
        {
            // Child controls inherit this DataContext, so their XPath bindings resolve against
            // DataDoc.
            parentStackPanel.DataContext = XmlDataProvider;
            GenericEditorStackPanel = parentStackPanel;

            SecdView secdView = SecdInfo.GetSecdView(strViewID);

            // Only the "edit" view runs these two processing steps on DataDoc before controls are
            // built; any other view ID builds straight from the document as it stands.
            if (strViewID == "edit")
            {
                MetadataRecordProcessor.CreateMissingNodes(this.DataDoc, this.XmlnsManagerForDataDoc, SecdInfo);
                MetadataRecordProcessor.EnforceFieldsOrdering(this.DataDoc, this.XmlnsManagerForDataDoc, SecdInfo); 
            }

            // A null collection view makes top-level fields keep their full XPaths, because
            // DoXPathsettingsAndReturnComputedXPathListForAField returns the original list when no
            // collection view is given.
            secdView.CreateUI(this, parentStackPanel, null);
            return true;
        }

        //--------------------------------------------------------------------------------
        internal override void OnRecordChanged(object sender, EventArgs e)
        {
            // Any record change marks the editor dirty before the base notifies listeners, so a
            // listener such as GenericEditor already sees IsDirty as true.
            IsDirty = true;
            base.OnRecordChanged(sender, e);
        }

        //--------------------------------------------------------------------------------
        public event EventHandler SaveEvent
        {
            add { _saveEvent += value; }
            remove { _saveEvent -= value; }
        }
        internal EventHandler _saveEvent;
        internal void OnSaveEvent(object sender, EventArgs e)
        {
            if (_saveEvent != null)
            {
                // The sender passed to handlers is always this creator, whatever sender the caller
                // supplied.
                _saveEvent(this, e);
            }
        }

        //--------------------------------------------------------------------------------
        public string GetEditedXml()
        {
            // The order matters: the focused control's value is committed first, so save handlers
            // and pre-save processing see it, and InnerXml is read last so it includes their
            // changes.
            RefreshCurrentItem();
            OnSaveEvent(this,null);
            MetadataRecordProcessor.ExecutePreSaveOperations(this.DataDoc, this.XmlnsManagerForDataDoc, SecdInfo);

            return DataDoc.InnerXml;
        }


        public static void RefreshCurrentItem()
        {
            // A TextBox's Text binding updates its source on lost focus by default, so a value
            // still being typed would not yet be in DataDoc without this step. Controls are
            // matched by exact type name, so focused controls of any other type, including
            // subclasses, are left alone.
            if (Keyboard.FocusedElement != null)
            {
                string controlType = Keyboard.FocusedElement.GetType().Name;
                switch (controlType)
                {
                    case "TextBox":
                        TextBox txtBox = Keyboard.FocusedElement as TextBox;
                        if (txtBox != null)
                        {
                            BindingExpression be = txtBox.GetBindingExpression(TextBox.TextProperty);
                            if (be != null)
                            {
                                // Pushes the box's current text into the bound XML node
                                // immediately.
                                be.UpdateSource();
                            }
                        }
                        break;
                    case "DatePickerTextBox":
                        System.Windows.Controls.Primitives.DatePickerTextBox dateTxtBox = Keyboard.FocusedElement as System.Windows.Controls.Primitives.DatePickerTextBox;
                        if (dateTxtBox != null)
                        {
                            // Moving focus off the date box makes it commit its text the same way
                            // as losing focus.
                            dateTxtBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                        break;
                }
            }
        }
    }
}
