/*
 * Builds one column of a row in the schema-driven grid layout. On construction it finds its
 * enclosing SecdRow and takes the next column number from that row's counter. Process keeps only
 * its controlElements children. CreateUI adds a grid ColumnDefinition for the first row only, then
 * builds the child UI.
 */
using System;
using System.Xml;
using System.Windows;
using System.Windows.Controls;

namespace GenericEditorSchemaProvider
{
    internal class SecdColumn : SecdUINode
    {
        // not applicable per Microsoft to set its value: ColumnDefinition.SharedSizeGroup = "group" + ColIndex;

        SecdRow _parentRow = null;

        public SecdColumn(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
            // Walks up past any non-row ancestors to the nearest SecdRow. A column with no such
            // ancestor makes the increment below throw on a null row.
            while ((parentSecdUINode != null) && (!(parentSecdUINode is SecdRow)))
            {
                parentSecdUINode = parentSecdUINode.ParentSecdUINode;
            }
            _parentRow = parentSecdUINode as SecdRow;

            // Post-increment plus one: a counter of 2 gives this column 3 and leaves the counter
            // at 3, so ColIndex equals the row's counter for the column numbered last.
            ColIndex = ((parentSecdUINode as SecdRow).CurrentColIndex++) + 1;
            // http://msdn.microsoft.com/en-us/library/system.windows.controls.gridlength.aspx

        }

        int _colIndex = -1;
        public override int ColIndex
        {
            get
            {
                return _colIndex;
            }
            set
            {
                _colIndex = value;
            }
        }

        protected override void Process()
        {
            foreach (XmlNode childNode in _xmlNode.ChildNodes)
            {
                string name = childNode.Name;
                switch (name)
                {
                    case "controlElements":
                        base.ChildrenSecdUINodes.Add(new SecdControlElements(childNode, this, _secd));
                        break;
                    case "#comment":
                        break;
                }
            }
        }

        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, Object parentUI, xCollectionView parentCollectionView)
        {
            // Column definitions come only from the row with index 0, so later rows reuse its grid
            // columns.
            if (_parentRow.RowIndex == 0)
            {
                ColumnDefinition columnDefinition = new ColumnDefinition();
                // Only the column matching the row's current counter, the one numbered last unless
                // the counter moves again, takes Star width and fills the spare space; the others
                // size to content.
                if (this.ColIndex == _parentRow.CurrentColIndex)
                {
                    columnDefinition.Width = new GridLength(5, GridUnitType.Star);
                }
                else
                {
                    columnDefinition.Width = new GridLength(5, GridUnitType.Auto);
                }

                PutChildUiIntoItsParentUI(parentUI, columnDefinition, this);
            }

            return CreateChildUI(parentMetadataUICreator, parentUI, parentCollectionView);
        }
    }
}
