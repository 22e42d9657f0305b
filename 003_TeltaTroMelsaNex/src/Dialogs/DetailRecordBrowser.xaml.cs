using System;
using System.Windows;
using SchemaProviderDefinitions;
using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// Window that shows a record viewer, as the catalog browser gave it for a managed table's
    /// metadata record.
    /// </summary>
    public partial class DetailRecordBrowser : Window
    {
        private IRecordViewer m_iRecordViewer;
        private string m_strTableName;
        private Action<Window> m_setWindowOwner;
        private IDistributionInfoLauncher m_iDistributionInfoLauncher;

        /// <summary>
        /// The controller, table identifier and schema info name the table whose record the viewer
        /// shows; showing the record already fetched needs only the viewer.
        /// </summary>
        /// <param name="setWindowOwner">Called with this window before it is shown, to give it its owner</param>
        /// <param name="iDistributionInfoLauncher">Opens the links of the record's online resources</param>
        public DetailRecordBrowser(ILibraryServiceController iLibraryServiceController, IRecordViewer iRecordViewer,
                                   string strTableGuid, string TableName, Action<Window> setWindowOwner,
                                   IDistributionInfoLauncher iDistributionInfoLauncher, ISchemaInfo iSchemaInfo)
        {
            m_iRecordViewer = iRecordViewer;
            m_strTableName = TableName;
            m_setWindowOwner = setWindowOwner;
            m_iDistributionInfoLauncher = iDistributionInfoLauncher;
            InitializeComponent();
        }

        /// <summary>
        /// Shows the viewer of the record already fetched, modal to the owner, until the user
        /// closes the window.
        /// </summary>
        public void ViewDetailsNoGetRecord()
        {
            Title = m_strTableName;
            // The viewer's links reach the launcher through the Tag of the viewer's control.
            m_iRecordViewer.UserControl.Tag = m_iDistributionInfoLauncher;
            ccRecordViewer.Content = m_iRecordViewer.UserControl;
            m_setWindowOwner(this);
            ShowDialog();
        }
    }
}
