/*
 * A field view that shows the field's label followed by a colon in a right-aligned, wrapping
 * TextBlock. Its text comes from FieldDetail.Label, not from the data. For read-only fields it
 * also binds a private dependency property through a PriorityBinding over the field's XPaths, and
 * collapses the whole header when the value found there is missing or has blank text. An empty
 * read-only field therefore loses its caption along with its value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;

namespace GenericEditorSchemaProvider
{
    internal class xHeader : xFieldView
    {
        //--------------------------------------------------------------------------------
        private static readonly DependencyProperty XMLNodeCorrespondingToHeaderProperty = DependencyProperty.Register("XMLNodeCorrespondingToHeader", typeof(object), typeof(xHeader), new UIPropertyMetadata(null));
        
        protected override FrameworkElement CreateContentUI()
        {
            _frameworkElement = new TextBlock();
            return _frameworkElement;
        }

        //--------------------------------------------------------------------------------
        protected TextBlock TextBlock
        {
            get
            {
                return _frameworkElement as TextBlock;
            }
        }

        //--------------------------------------------------------------------------------
        private object XMLNodeCorrespondingToHeader
        {
            get
            {
                return GetValue(XMLNodeCorrespondingToHeaderProperty);
            }
        }

        //--------------------------------------------------------------------------------
        protected override void xFieldView_Loaded()
        {
            // The tooltip is null when FieldDetail.ToolTip is empty; otherwise it is a wrapping
            // TextBlock.
            TextBlock.ToolTip = SecdUINode.GetWrappedToolTip(FieldDetail.ToolTip);
            TextBlock.HorizontalAlignment = HorizontalAlignment.Right;
            TextBlock.TextWrapping = TextWrapping.Wrap;
            TextBlock.TextAlignment = TextAlignment.Right;
            // Hidden, not Collapsed, so the compulsory marker keeps its space and headers stay
            // aligned with other fields.
            tblCompulsory.Visibility = Visibility.Hidden;
            _frameworkElement.MinWidth = 0;
            VisibilitySettings();
        }

        //--------------------------------------------------------------------------------
        protected void VisibilitySettings()
        {
            if (IsReadOnly)
            {
                // The bindings are tried in XPathList order, and the first one that yields a value
                // is used.
                _priorityBindingWithXPath = new PriorityBinding();

                Binding bindingForXPath = null;

                
                foreach (XPathDefinition xpathDefinition in XPathList)
                {
                    bindingForXPath = new Binding();
                    bindingForXPath.XPath = xpathDefinition.XPath;

                    _priorityBindingWithXPath.Bindings.Add(bindingForXPath);
                }

                // The binding resolves against the header's inherited data context, so under a
                // collection view it follows the current repeated element.
                SetBinding(XMLNodeCorrespondingToHeaderProperty, _priorityBindingWithXPath);

                Binding visibilityBinding = new Binding();
                // Visibility follows this control's own hidden property, so a missing node or one
                // with blank text gives Collapsed through ValueToVisibilityConverter.
                visibilityBinding.Source = this;
                visibilityBinding.Path = new PropertyPath("XMLNodeCorrespondingToHeader");
                visibilityBinding.Converter = new ValueToVisibilityConverter();
                SetBinding(UIElement.VisibilityProperty, visibilityBinding);
            }
        }

        //--------------------------------------------------------------------------------
        protected override void DoDataBinding()
        {
            TextBlock.Text = FieldDetail.Label + ":";
        }
    }
}
