/*
 * Represents one row of a Secd table. It claims the next row index from its enclosing SecdTable,
 * adds an auto-height RowDefinition to the parent UI it is given and lets its children place
 * controls directly into that same parent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdRow : SecdUINode
    {
        public SecdRow(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
            // Walks up the parent chain to the nearest SecdTable; a row with no table above it
            // dereferences null and throws.
            while (parentSecdUINode != null && !(parentSecdUINode is SecdTable))
            {
                parentSecdUINode = parentSecdUINode.ParentSecdUINode;
            }
            _parentTable = (parentSecdUINode as SecdTable);

            // The table starts at -1, so its first row gets index 0, the next 1, and so on.
            this.RowIndex = ++((parentSecdUINode as SecdTable).CurrentRowIndex);
        }

        private SecdTable _parentTable;
        private int _rowIndex = -1;

        public override int RowIndex
        {
            get
            {
                return _rowIndex;
            }
            set
            {
                _rowIndex = value;
            }
        }

        public int CurrentColIndex
        {
            get;
            set;
        }

        protected override void Process()
        {
            // Column counting for this row starts again from -1.
            CurrentColIndex = -1;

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
            System.Windows.Controls.RowDefinition rowDef = new System.Windows.Controls.RowDefinition();
            rowDef.Height = new GridLength(5, GridUnitType.Auto);
            PutChildUiIntoItsParentUI(parentUI, rowDef, this);
            // No container of its own: children are created straight into the parent UI after the
            // row definition is added.
            return CreateChildUI(parentMetadataUICreator, parentUI, parentCollectionView);
        }
    }
}
