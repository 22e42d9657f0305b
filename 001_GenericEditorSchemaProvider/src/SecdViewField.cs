/*
 * Shows one field, named by the element's trimmed text, by handing it to
 * xFieldView.CreateXFieldViewForTheField. When the field repeats under a parent binding, Process
 * inserts a SecdUIDummyCollectionView between this node and its parent. xCollectionView later uses
 * that dummy node to choose a delimited or check-box collection view.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdViewField : SecdUINode
    {
        string FieldID = string.Empty;
        public SecdViewField(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        { }

        public SecdUIDummyCollectionView DummyParent
        {
            get; set;
        }

        protected override void Process()
        {
            this.FieldID = this._xmlNode.InnerText.Trim();
            this.DummyParent = null;

            FieldDetail fieldDetail = _secd.Fields[FieldID];

            // For example, multiplicity "N" with ParentAtLevel 0 or a non-empty ParentBindingID
            // makes the dummy the new parent, and the dummy lists this node as its child.
            if (fieldDetail.DataBindingDetail.Multiplicity == "N")
            {
                if (string.IsNullOrEmpty(fieldDetail.DataBindingDetail.ParentBindingID) == false || fieldDetail.DataBindingDetail.ParentAtLevel >= 0)
                {
                    this.DummyParent = new SecdUIDummyCollectionView(ParentSecdUINode, _secd, fieldDetail);
                    this.DummyParent.ChildrenSecdUINodes.Add(this);
                    this.ParentSecdUINode = DummyParent;
                }
            }
        }

        protected override void AppendDataBindingDetailsOfAllChildren(List<DataBindingDetail> lstDataBindingDetailsOfAllChildren)
        {
            if (string.IsNullOrEmpty(FieldID) == false)
            {
                DataBindingDetail fieldDataBindingDetail = _secd.Fields[FieldID].DataBindingDetail;

                // Contains keeps a detail that is already listed from being added again.
                if (lstDataBindingDetailsOfAllChildren.Contains(fieldDataBindingDetail) == false)
                    lstDataBindingDetailsOfAllChildren.Add(fieldDataBindingDetail);
            }
        }

        //Specialized CreateUI
        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            if (string.IsNullOrEmpty(FieldID) == false)
            {
                FieldDetail fieldDetail = _secd.Fields[FieldID];
                // An empty FieldID or a missing field detail gives no control.
                if (fieldDetail != null)
                    return xFieldView.CreateXFieldViewForTheField(this, fieldDetail, parentMetadataUICreator, parentUI, parentCollectionView);
            }

            return null;
        }
    }
}
