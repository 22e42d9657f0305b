/*
 * Turns a Secd label element into a field view, either for a registered field found by its
 * fieldLabel id or for a bare data binding. Process decides which from the first child node only,
 * and CreateUI hands the resulting FieldDetail to xFieldView.
 */
using System.Collections.Generic;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdLabel : SecdUINode
    {
        public bool IsHeader
        {
            get;
            set;
        }

        string FieldID = string.Empty;

        public SecdLabel(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
        }

        protected override void Process()
        {
            IsHeader = false;
            // A fieldLabel id marks the label as a header, and the dataBinding attribute is then
            // not read.
            FieldID = XmlUtility.GetAttributeValue(_xmlNode.ChildNodes[0], "fieldLabel", "");
            if (string.IsNullOrEmpty(FieldID) == false)
            {
                IsHeader = true;
            }
            else
            {
                DataBindingID = XmlUtility.GetAttributeValue(this._xmlNode.ChildNodes[0], "dataBinding", "");
            }
        }

        /// <summary>
        /// Adds the field's binding and the direct binding, each at most once; Contains compares by
        /// reference here, since DataBindingDetail does not override Equals.
        /// </summary>
        protected override void AppendDataBindingDetailsOfAllChildren(List<DataBindingDetail> lstDataBindingDetailsOfAllChildren)
        {
            DataBindingDetail dataBindingDetail = null;

            if (!string.IsNullOrEmpty(this.FieldID))
            {
                dataBindingDetail = this._secd.Fields[FieldID].DataBindingDetail;
                if (!lstDataBindingDetailsOfAllChildren.Contains(dataBindingDetail))
                {
                    lstDataBindingDetailsOfAllChildren.Add(dataBindingDetail);
                }
            }
            if (!string.IsNullOrEmpty(this.DataBindingID))
            {
                dataBindingDetail = this._secd.DataBindingDetails[DataBindingID];
                if (!lstDataBindingDetailsOfAllChildren.Contains(dataBindingDetail))
                {
                    lstDataBindingDetailsOfAllChildren.Add(dataBindingDetail);
                }
            }
        }

        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            if (string.IsNullOrEmpty(FieldID) == false)
            {
                FieldDetail fieldDetail = _secd.Fields[FieldID];
                if (fieldDetail != null)
                {
                    return xFieldView.CreateXFieldViewForTheField(this, fieldDetail, parentMetadataUICreator, parentUI, parentCollectionView);
                }
            }
            else if (string.IsNullOrEmpty(DataBindingID) == false)
            {
                // A bare binding gets a throwaway FieldDetail with no label, the default display
                // type and full edit mode.
                FieldDetail fieldDetail = new FieldDetail();
                fieldDetail.DataBindingDetail = _secd.DataBindingDetails[DataBindingID];
                return xFieldView.CreateXFieldViewForTheField(this, fieldDetail, parentMetadataUICreator, parentUI, parentCollectionView);
            }
            // Null when neither id is set or the field lookup gives null.
            return null;
        }
    }
}
