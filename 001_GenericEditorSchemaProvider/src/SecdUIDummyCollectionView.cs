namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// The repeating view of a repeating field that stands outside a repeating group: it has no
    /// node of its own in the form definition and repeats its one field once per entry of the
    /// field's parent element (from the field's parentBinding or parentAtLevel).
    /// </summary>
    public class SecdUIDummyCollectionView : SecdUINode
    {
        public SecdUIDummyCollectionView(SecdUINode parentSecdUINode, Secd secd, FieldDetail fieldDetail)
            : base(null, parentSecdUINode, secd)
        {
            FieldDetail = fieldDetail;
        }

        public FieldDetail FieldDetail
        {
            get;
            private set;
        }

        protected override void Process()
        {
            // The field adds itself as the only child.
        }

        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            return xCollectionView.CreateCollectionViewForTheCollection(this, ChildrenSecdUINodes,
                                                                        FieldDetail.DataBindingDetail.GetDummyParentDataBindingDetail(_secd),
                                                                        IsReadOnly, parentMetadataUICreator, parentUI, parentCollectionView);
        }
    }
}
