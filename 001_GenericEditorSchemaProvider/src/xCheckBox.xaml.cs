/*
 * A WPF check-box view, built on xCollectionView, does its one real piece of work when it loads:
 * it asks the first entry of ItemFactory to build its controls into stackPanelForXCheckBox,
 * passing MetadataUICreator and the parent collection view. Every other override, including
 * binding, record add and delete, and save, has an empty body, and Items returns null.
 */
#region Using directives

using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

#endregion Using directives

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Interaction logic for xCheckBox.xaml
    /// </summary>
    public partial class xCheckBox : xCollectionView
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public xCheckBox()
        {
            // Builds the element tree declared in the XAML, including stackPanelForXCheckBox,
            // which xCollectionView_Loaded later fills.
            this.InitializeComponent();
        }

        #endregion constructors

        #region Protected Abstract Methods Definitions

        // This method is usually over ridden in the derived classes to set XPath depending upon the Control implemented.
        protected override void DoXPathSettings()
        {
        }

        protected override void DoDataBinding()
        {
        }

        protected override void xCollectionView_Loaded()
        {
            // Only index 0 is used, so an empty ItemFactory makes this line throw.
            this.ItemFactory[0].CreateUI(MetadataUICreator, this.stackPanelForXCheckBox, this.ParentCollectionView);
        }

        protected override void Item_Loaded(StackPanel stackPanel)
        {
        }

        /// <summary>
        /// Adding and deleting records leaves the XML nodes untouched here.
        /// </summary>
        protected override void AddNewRecord(XmlNode xmlNodeParent)
        {
        }

        protected override void DeleteRecord(XmlNode xmlNode, XmlNode xmlNodeParent)
        {
        }

        protected override void BringNewlyAddedItemIntoView(StackPanel stackPanelInWhichNewItemHasBeenAdded)
        {
        }

        #endregion Protected Abstract Methods Definitions

        public override System.Windows.Controls.ItemCollection Items
        {
            get
            {
                // Callers reading Items get null rather than an empty collection.
                return null;
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnSaveEvent(object sender, EventArgs e)
        {
        }
    }
}
