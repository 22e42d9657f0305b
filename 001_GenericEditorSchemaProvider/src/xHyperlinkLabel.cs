/*
 * Shows a field value from the XML as a clickable hyperlink. A priority binding over the field's
 * XPaths feeds both the link's NavigateUri and its visible text, so the displayed text is the
 * target itself. In read-only mode the control's visibility follows that text through a converter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;

using SchemaProviderCommon;
using SchemaProviderCommon.HTMLConverter;

namespace GenericEditorSchemaProvider
{
    internal class xHyperlinkLabel : xFieldView
    {
        protected override FrameworkElement CreateContentUI()
        {
            _frameworkElement = new xHyperlinkControl();
            return _frameworkElement;
        }

        protected xHyperlinkControl HyperlinkControl
        {
            get
            {
                return _frameworkElement as xHyperlinkControl;
            }
        }

        protected override void xFieldView_Loaded()
        {
            tblCompulsory.Visibility = Visibility.Hidden;
            HyperlinkControl.ToolTip = null;
            // The inner text block takes the content element's name.
            HyperlinkControl.ContainerTextBlock.Name = _frameworkElement.Name;        
        }

        protected override void DoDataBinding()
        {
            _priorityBindingWithXPath = new PriorityBinding();
            Binding binding = null;

            foreach (XPathDefinition xPath in XPathList)
            {
                binding = new Binding();
                binding.XPath = xPath.XPath;
                _priorityBindingWithXPath.Bindings.Add(binding);
            }

            // The same PriorityBinding instance drives both targets, so the link target and the
            // shown text always come from the same XPath.
            HyperlinkControl.Link.SetBinding(Hyperlink.NavigateUriProperty, _priorityBindingWithXPath);
            HyperlinkControl.LinkText.SetBinding(TextBlock.TextProperty, _priorityBindingWithXPath);

            VisibilitySettings();
        }

        protected void VisibilitySettings()
        {
            if (IsReadOnly)
            {
                MinWidth = 0;
                MinHeight = 0;
                HyperlinkControl.ContainerTextBlock.MinWidth = 0;
                HyperlinkControl.ContainerTextBlock.MinHeight = 0;
                
                // Visibility is bound to the text block's Text rather than to the XML, so it
                // tracks exactly what the link displays.
                Binding hyperlinkBinding = new Binding();
                hyperlinkBinding.Source = HyperlinkControl.LinkText;
                hyperlinkBinding.Path = new PropertyPath("Text");
                hyperlinkBinding.Converter = new ValueToVisibilityConverter();
                SetBinding(FrameworkElement.VisibilityProperty, hyperlinkBinding);

                }
        }
    }
}
