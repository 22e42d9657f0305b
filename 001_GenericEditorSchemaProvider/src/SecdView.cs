/*
 * Builds the view level of a SECD-driven form: each uiControl child of the view's XML node becomes
 * a child SecdUIControl, and creating the view's UI creates the children's UI. A helper walks the
 * created WPF tree and collapses containers that end up with nothing visible.
 */
using System;
using System.Xml;
using System.Xml.XPath;
//Added for UI
using System.Windows;
using System.Windows.Controls;
using SystemEvents = System.Windows;

namespace GenericEditorSchemaProvider
{
    public class SecdView : SecdUINode
    {
        public SecdView(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
        }

        /// <summary>
        /// Children are added in document order, and only uiControl elements count; comments and
        /// any other node names are skipped.
        /// </summary>
        protected override void Process()
        {
            //Process the child nodes
            foreach (XmlNode node in _xmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "uiControl":
                        ChildrenSecdUINodes.Add(new SecdUIControl(node, this,
                                             _secd));
                        break;
                    case "#comment":
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The view adds no control of its own and returns whatever CreateChildUI builds for its
        /// children.
        /// </summary>
        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, 
                                   Object parentUI, xCollectionView parentCollectionView)
        {
            return CreateChildUI(parentMetadataUICreator, parentUI, parentCollectionView);
        }

        private void SecdView_Loaded(object sender, RoutedEventArgs e)
        {
            HideIfNoVisibleChildren(sender as FrameworkElement);
        }

        /// <summary>
        /// Walks panels and content controls depth first and collapses any element that has no
        /// visible descendant, returning whether something stays visible. Content that is an
        /// element is checked recursively, while other non-null content counts as visible. Elements
        /// that are neither a panel nor a content control, and null input, count as having nothing
        /// visible.
        /// </summary>
        protected virtual bool HideIfNoVisibleChildren(FrameworkElement parentUI)
        {
            if (parentUI == null)
                return false;

            bool bHasVisibleChildren = false;
            if (parentUI is Panel)
            {
                foreach (UIElement ctrlChild in (parentUI as Panel).Children)
                {
                    // A collection view with no items does not count as visible content, even when
                    // its own visibility is Visible.
                    if (ctrlChild is xCollectionView)
                        if (((xCollectionView)ctrlChild).Items.Count <= 0)
                            continue;

                    if (ctrlChild.Visibility == Visibility.Visible)
                    {
                        if (ctrlChild is Panel || ctrlChild is ContentControl)
                            bHasVisibleChildren |= HideIfNoVisibleChildren(ctrlChild as FrameworkElement);

                        // Visibility is read again after the recursive call, because that call may
                        // have just collapsed this child.
                        bHasVisibleChildren |= (ctrlChild.Visibility == Visibility.Visible);
                    }
                }
            }
            else if (parentUI is ContentControl)
            {
                ContentControl ctrlCC = parentUI as ContentControl;
                if (ctrlCC.Visibility == Visibility.Visible)
                {
                    // Content that is not an element, such as a label's text, is visible as it is.
                    if (ctrlCC.Content is FrameworkElement)
                        bHasVisibleChildren |= HideIfNoVisibleChildren(ctrlCC.Content as FrameworkElement);
                    else
                        bHasVisibleChildren |= ctrlCC.Content != null;
                }
            }

            if (!bHasVisibleChildren)
                parentUI.Visibility = Visibility.Collapsed;

            return bHasVisibleChildren;
        }
    }
}
