/*
 * A WPF user control that uses a MetadataUICreator as its DataContext and exposes it through the
 * ILocalEditor and IEditor interfaces. The host must assign MetadataUICreator before the Loaded
 * event; on load the control subscribes to the creator's RecordChanged, re-raises those events to
 * its own IEditor.RecordChanged subscribers, and clears IsDirty so the freshly generated editor
 * starts clean. IsDirty and IsValid report false and true while no creator is set. The IsDirty
 * setter and GetEditedXml pass straight to the creator, so both need one to be assigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Interaction logic for GenericEditor.xaml
    /// </summary>
    internal partial class GenericEditor : System.Windows.Controls.UserControl, SchemaProviderDefinitions.ILocalEditor
    {
        public XmlDocument doc;
        public MetadataUICreator MetadataUICreator
        {
            get;
            set;
        }
        public GenericEditor()
        {
            // Stays null until the host assigns a creator; Window_Loaded does nothing while it is
            // null.
            MetadataUICreator = null;
            InitializeComponent();
        }
        //--------------------------------------------------------------------------------
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no creator the control keeps whatever DataContext it inherits and subscribes to
            // nothing.
            if(MetadataUICreator != null)
            {
                try
                {
                    // Record changes from the creator are passed on to whoever subscribed through
                    // IEditor.RecordChanged. Loaded fires again after an unload, so the handler is
                    // taken off first and stays on once.
                    MetadataUICreator.RecordChanged -= new EventHandler(_mimdSchema_RecordChanged);
                    MetadataUICreator.RecordChanged += new EventHandler(_mimdSchema_RecordChanged);

                    //assign metadataUICreator to the dataContext now..
                    DataContext = MetadataUICreator;
                    MetadataUICreator.IsDirty = false; // U dont want it to pick IsDirty bcoz it is generated for the first time
                }
                catch (Exception ex)
                {
                    // A failure while wiring the creator is shown to the user as a warning with
                    // the exception text, instead of escaping from the Loaded event.
                    System.Windows.MessageBox.Show(String.Format(ResourceManager.GetString("SchemaViewer.MessageBox.Message.InternalError"), ex.ToString()), ResourceManager.GetString("SchemaViewer.MessageBox.Message.Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

        }
		
        //--------------------------------------------------------------------------------
        private void _mimdSchema_RecordChanged(object sender, EventArgs e)
        {

            // With no subscriber the change notification is simply dropped.
            if (_changed != null)
            {
                _changed(sender,e);
            }
        }

        //--------------------------------------------------------------------------------
        #region SchemaProviderDefinitions.IEditor Members
        bool SchemaProviderDefinitions.IEditor.IsDirty
        {
            get
            {
                if(MetadataUICreator != null)
                {
                    return MetadataUICreator.IsDirty;
                }
                else
                {
                    // No creator means nothing has been edited.
                    return false;
                }
            }
            set
            {
                // Writes through to the creator with no null check, unlike the getter.
                MetadataUICreator.IsDirty = value;
            }
        }

        //--------------------------------------------------------------------------------
        bool SchemaProviderDefinitions.IEditor.IsValid
        {
            get
            {
                if (MetadataUICreator != null)
                {
                    return MetadataUICreator.IsValid;
                }
                else
                {
                    // With no creator there is nothing to validate, so the editor reports itself
                    // valid.
                    return true;
                }
            }
        }

        //--------------------------------------------------------------------------------
        private event EventHandler _changed;
        /// <summary>
        /// Implemented explicitly over the private _changed delegate, so _mimdSchema_RecordChanged
        /// can raise it while outside code reaches it only through the IEditor interface.
        /// </summary>
        event EventHandler SchemaProviderDefinitions.IEditor.RecordChanged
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

        //--------------------------------------------------------------------------------
        string SchemaProviderDefinitions.ILocalEditor.GetEditedXml()
        {
            // Returns the creator's XML after its pending edit is committed and its save steps
            // have run; see MetadataUICreator.GetEditedXml.
            return MetadataUICreator.GetEditedXml();
        }
        #endregion
    }
}
