/*
 * Builds a WPF Grid for a Secd table group and owns the row counter from which its SecdRow
 * descendants take their indexes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdTable : SecdUINode
    {
        public SecdTable(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        { }

        public int CurrentRowIndex
        {
            get;
            set;
        }

        protected override void Process()
        {
            // Reset before the children are created, since SecdRow instances increment it when
            // they are constructed.
            CurrentRowIndex = -1;
            foreach (XmlNode node in _xmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "controlElements":
                        this.ChildrenSecdUINodes.Add(new SecdControlElements(node, this, _secd));
                        break;
                    case "#comment":
                        break;
                }
            }
        }

        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            Grid gridMain = new Grid();
            gridMain.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            gridMain.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            // NaN width lets the grid size itself to its content; it is attached to the parent
            // before the children fill it, and stays there even when they return null.
            gridMain.Width = double.NaN;

            PutChildUiIntoItsParentUI(parentUI, gridMain, this);
            return CreateChildUI(parentMetadataUICreator, gridMain, parentCollectionView);
        }
    }
}
