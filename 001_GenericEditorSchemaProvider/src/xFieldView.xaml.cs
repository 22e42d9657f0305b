using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Interaction logic for xFieldView.xaml. Base of the controls that show a single field: a
    /// compulsory mark in the first column and the content made by CreateContentUI in the second.
    /// Subclasses are code only; the layout comes from this class's XAML.
    /// </summary>
    public abstract partial class xFieldView : xUserControl
    {
        private static readonly DependencyPropertyDescriptor HasErrorDescriptor =
            DependencyPropertyDescriptor.FromProperty(Validation.HasErrorProperty, typeof(FrameworkElement));

        protected FrameworkElement _frameworkElement;
        protected SecdUIProperties _uiProperties = new SecdUIProperties();

        /// <summary>
        /// Elements below this view whose validation state is reported to the MetadataUICreator.
        /// Filled on the first Loaded, after the subclass has made its bindings.
        /// </summary>
        private List<DependencyObject> _lstValidatedElements;
        private readonly string _errorKeySuffix = Guid.NewGuid().ToString();

        public FieldDetail FieldDetail { get; set; }
        public bool IsReadOnly { get; set; }

        public xFieldView()
        {
            FieldDetail = null;
            IsReadOnly = false;
            InitializeComponent();

            FrameworkElement content = CreateContentUI();
            Grid.SetColumn(content, 1);
            grdFieldView.Children.Add(content);

            // Registered after xUserControl's handler, so it runs once bindings and handlers exist.
            this.Loaded += new RoutedEventHandler(xFieldView_LoadedHandler);
            this.Unloaded += new RoutedEventHandler(xFieldView_Unloaded);
        }

        /// <summary>
        /// Creates the field's content, keeps it in _frameworkElement and returns it.
        /// </summary>
        protected abstract FrameworkElement CreateContentUI();

        /// <summary>
        /// Called on every Loaded, after the data binding. The base does nothing.
        /// </summary>
        protected virtual void xFieldView_Loaded()
        {
        }

        /// <summary>
        /// Applies the SECD node's uicontrol-props to the content.
        /// </summary>
        protected virtual void ApplyUIProperties()
        {
            _uiProperties.Apply(_frameworkElement);
        }

        protected override void UserControl_Loaded()
        {
            // Label views hide the mark again in their xFieldView_Loaded.
            tblCompulsory.Visibility = (IsReadOnly == false && DataBindingDetail.Obligation == Obligation.MANDATORY) ? Visibility.Visible : Visibility.Hidden;
        }

        private void xFieldView_LoadedHandler(object sender, RoutedEventArgs e)
        {
            // Exceptions are swallowed as in xUserControl_Loaded.
            try
            {
                xFieldView_Loaded();

                if (_lstValidatedElements == null)
                {
                    _lstValidatedElements = new List<DependencyObject>();
                    CollectElements(this, _lstValidatedElements);
                    foreach (DependencyObject element in _lstValidatedElements)
                        HasErrorDescriptor.AddValueChanged(element, ValidatedElement_HasErrorChanged);
                }
                ReportValidationErrors();
            }
            catch
            {
            }
        }

        private void xFieldView_Unloaded(object sender, RoutedEventArgs e)
        {
            // A removed entry must not keep the editor invalid; Loaded reports again.
            if (MetadataUICreator != null)
                MetadataUICreator.RemoveError(ErrorKey);
        }

        private static void CollectElements(DependencyObject parent, List<DependencyObject> lstElements)
        {
            lstElements.Add(parent);
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                if (child is FrameworkElement)
                    CollectElements(child as FrameworkElement, lstElements);
            }
        }

        private void ValidatedElement_HasErrorChanged(object sender, EventArgs e)
        {
            ReportValidationErrors();
        }

        private string ErrorKey
        {
            get { return FieldDetail.DataBindingDetail.ID + "#" + _errorKeySuffix; }
        }

        /// <summary>
        /// Reports the first validation error under this view to the MetadataUICreator, or clears
        /// it when there is none, so its IsValid follows the fields.
        /// </summary>
        private void ReportValidationErrors()
        {
            if (MetadataUICreator == null || _lstValidatedElements == null)
                return;

            MetadataUICreator.RemoveError(ErrorKey);
            foreach (DependencyObject element in _lstValidatedElements)
            {
                if (Validation.GetHasError(element))
                {
                    MetadataUICreator.AddError(ErrorKey, Convert.ToString(Validation.GetErrors(element)[0].ErrorContent));
                    break;
                }
            }
        }

        /// <summary>
        /// Factory that picks the field control from the SECD node and the field's display type,
        /// sets it up, inserts it into the parent UI and wires its change, save and validation
        /// reporting to the MetadataUICreator. Read-only fields and non-header labels are shown
        /// by the label controls.
        /// </summary>
        public static xFieldView CreateXFieldViewForTheField(SecdUINode secdUINode,
                                                             FieldDetail fieldDetail,
                                                             MetadataUICreator parentMetadataUICreator,
                                                             object parentUI,
                                                             xCollectionView parentCollectionView)
        {
            bool bReadOnly = secdUINode.IsReadOnly ||
                             fieldDetail.FieldEditMode == FieldDetail.FieldMode.READONLY ||
                             (parentCollectionView != null && parentCollectionView.IsReadOnly);

            xFieldView fieldView = null;
            if (secdUINode is SecdLabel && (secdUINode as SecdLabel).IsHeader)
            {
                fieldView = new xHeader();
            }
            else if (secdUINode is SecdLabel || bReadOnly)
            {
                switch (fieldDetail.DisplayType)
                {
                    case DisplayType.xHyperlinkTextBox:
                        fieldView = new xHyperlinkLabel();
                        break;
                    case DisplayType.xMultilineTextBox:
                        fieldView = new xHTMLLabel();
                        break;
                    case DisplayType.xImage:
                        fieldView = new xImage();
                        break;
                    default:
                        fieldView = new xLabel();
                        break;
                }
            }
            else
            {
                switch (fieldDetail.DisplayType)
                {
                    case DisplayType.xNumericTextBox:
                        fieldView = new xNumericTextBox();
                        break;
                    case DisplayType.xMultilineTextBox:
                        fieldView = new xMultilineTextBox();
                        break;
                    case DisplayType.xLabel:
                        fieldView = new xLabel();
                        break;
                    case DisplayType.xDatePicker:
                        fieldView = new xDatePicker();
                        break;
                    case DisplayType.xComboBox:
                        fieldView = new xComboBox();
                        break;
                    case DisplayType.xImage:
                        fieldView = new xImage();
                        break;
                    case DisplayType.xCheckBox:
                        fieldView = new xCheckBoxImplementation();
                        break;
                    case DisplayType.xRadioGroupBox:
                        fieldView = new xRadioGroupBox();
                        break;
                    default:
                        fieldView = new xTextBox();
                        break;
                }
            }

            // xCheckBoxImplementation reads MetadataUICreator and FieldDetail when
            // ParentCollectionView is set, so those come first.
            fieldView.MetadataUICreator = parentMetadataUICreator;
            fieldView.FieldDetail = fieldDetail;
            fieldView.DataBindingDetail = fieldDetail.DataBindingDetail;
            fieldView.IsReadOnly = bReadOnly;
            fieldView._uiProperties = secdUINode.UIProperties;
            fieldView.ParentCollectionView = parentCollectionView;

            // As for collection views: a top-level field gets the data provider, a nested one
            // inherits its entry node and needs only the namespace manager.
            if (parentCollectionView == null)
                fieldView.DataContext = parentMetadataUICreator.XmlDataProvider;
            else
                System.Windows.Data.Binding.SetXmlNamespaceManager(fieldView, parentMetadataUICreator.XmlDataProvider.XmlNamespaceManager);

            // Named after the binding ID without ".db", as the other field parts are.
            fieldView._frameworkElement.Name = fieldDetail.DataBindingDetail.ID.Replace(".db", string.Empty);
            fieldView._frameworkElement.ToolTip = SecdUINode.GetWrappedToolTip(fieldDetail.ExampleUsage);
            fieldView.ApplyUIProperties();

            SecdUINode.PutChildUiIntoItsParentUI(parentUI, fieldView, secdUINode);

            fieldView.RecordChanged += new EventHandler(parentMetadataUICreator.OnRecordChanged);
            parentMetadataUICreator.SaveEvent += new EventHandler(fieldView.OnSaveEvent);

            return fieldView;
        }
    }
}
