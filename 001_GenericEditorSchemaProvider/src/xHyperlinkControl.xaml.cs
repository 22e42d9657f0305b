/*
 * Opens the link behind a clicked hyperlink through the enclosing GenericEditor. The click handler
 * climbs from the link to the nearest GenericEditor ancestor and reads an
 * IDistributionInfoLauncher from that editor's Tag. A link whose URI is judged an e-mail address
 * is handed to the shell as a mailto URI. Any other link is wrapped in a DistributionInfo,
 * together with protocol, name and description text from the XML element the link is bound to, and
 * passed to the launcher. When no editor or launcher is found, the click does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.Diagnostics;
using System.Windows.Documents;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Interaction logic for xHyperlinkControl.xaml
    /// </summary>
    public partial class xHyperlinkControl : UserControl
    {
        public xHyperlinkControl()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Clicking on a link shoudl display the data on that link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;

            var parentTreeWalker = link.Parent;
            if(parentTreeWalker != null)
            {
                // Climbs the visual tree one parent at a time and stops at the first
                // GenericEditor, or at null once the root is passed.
                while(parentTreeWalker != null && !(parentTreeWalker is GenericEditor))
                    parentTreeWalker = VisualTreeHelper.GetParent(parentTreeWalker);

                if (parentTreeWalker != null && parentTreeWalker is GenericEditor)
                {
                    var parentControl = parentTreeWalker as UserControl;
                    // The launcher is found only through the editor's Tag, so a click does nothing
                    // unless the editor's Tag holds an IDistributionInfoLauncher.
                    var distributionInfoContainer = parentControl.Tag as SchemaProviderDefinitions.IDistributionInfoLauncher;
                    if (distributionInfoContainer != null)
                    {
                        SchemaProviderCommon.RegexUtilities regexUtilities = new SchemaProviderCommon.RegexUtilities();
                        // The URI text is checked as a whole, so a link whose text is a bare
                        // e-mail address takes the mailto branch below.
                        if (!regexUtilities.IsValidEmail(link.NavigateUri.ToString()))
                        {
                            string protocol = null;
                            string description = null;
                            string name = null;

                            // The link's data context is read as a collection of XML nodes, and
                            // only its first node is used; any other data context leaves protocol,
                            // name and description null.
                            var containerNodes = link.DataContext as System.Collections.ObjectModel.ReadOnlyObservableCollection<XmlNode>;
                            if (containerNodes != null && containerNodes.Count > 0)
                            {
                                var containerNode = containerNodes[0] as XmlElement;
                                if (containerNode != null)
                                {
                                    // The XmlElement indexer matches child elements by qualified
                                    // name and returns the first match, or null when there is
                                    // none.
                                    var protocolNode = containerNode["gmd:protocol"];
                                    if (protocolNode != null)
                                    {
                                        protocol = protocolNode.InnerText;
                                    }

                                    var descNode = containerNode["gmd:description"];
                                    if (descNode != null)
                                    {
                                        description = descNode.InnerText;
                                    }

                                    var nameNode = containerNode["gmd:name"];
                                    if (nameNode != null)
                                    {
                                        name = nameNode.InnerText;
                                    }
                                }
                            }

                            // The DistributionInfo is built even when none of the three child
                            // elements exist, in which case those three values stay null.
                            var linkWithInfo = new SchemaProviderCommon.DistributionInfo(link.NavigateUri.ToString(), protocol, name, description);
                            distributionInfoContainer.LaunchUrl(linkWithInfo, null, false);
                        }
                        else
                        {
                            string uriToLaunch = "mailto:" + link.NavigateUri.ToString();
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uriToLaunch));
                        }
                    }
                }
            }
        }
    }
}
