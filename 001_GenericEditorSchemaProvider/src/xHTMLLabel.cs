/*
 * Shows a field's XML content as a read-only flow document. For each XPath, one binding converts
 * the HTML string into a XAML document whose hyperlinks raise the static routed command. A second,
 * unconverted binding keeps the raw node in a private dependency property. In read-only mode the
 * control's visibility follows that node through a converter. A command binding on the viewer
 * catches link clicks and opens only absolute http, https or mailto URIs. Every member reaches the
 * viewer through _frameworkElement, which is null until CreateContentUI has set it.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using SchemaProviderCommon;
using SchemaProviderCommon.HTMLConverter;

namespace GenericEditorSchemaProvider
{
    public class xHTMLLabel : xFieldView 
    {
        /// <summary>
        /// Hyperlinks in the converted document raise this command. The converter gets its name as
        /// text below, so renaming the class or field must be matched in that string. The class is
        /// public because XamlReader.Load reaches only public types through x:Static.
        /// </summary>
        public static RoutedCommand hyperlinkCommand = new RoutedCommand();

        protected override FrameworkElement CreateContentUI()
        {
            _frameworkElement = new FlowDocumentScrollViewer();
            return _frameworkElement;
        }

        protected FlowDocumentScrollViewer FlowDocumentViewer
        {
            get
            {
                return _frameworkElement as FlowDocumentScrollViewer;
            }
        }

        /// <summary>
        /// VisibilitySettings binds to this property through the path string
        /// "XMLNodeCorrespondingToDocument", so the registered name and that string must stay
        /// equal.
        /// </summary>
        private static readonly DependencyProperty XMLNodeCorrespondingToDocumentProperty =
            DependencyProperty.Register("XMLNodeCorrespondingToDocument",
            typeof(Object), typeof(xHTMLLabel), new UIPropertyMetadata(null));

        private object XMLNodeCorrespondingToDocument
        {
            get { return GetValue(XMLNodeCorrespondingToDocumentProperty); }
        }

        /// <summary>
        /// The label is not editable, so the compulsory marker, scroll bars and text selection are
        /// all turned off.
        /// </summary>
        protected override void xFieldView_Loaded()
        {
            tblCompulsory.Visibility = Visibility.Hidden;

            FlowDocumentViewer.ToolTip = SecdUINode.GetWrappedToolTip(FieldDetail.ToolTip);
            FlowDocumentViewer.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            FlowDocumentViewer.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            FlowDocumentViewer.IsSelectionEnabled = false;

        }

        protected override void DoDataBinding()
        {
            // A PriorityBinding tries its child bindings in the order they were added, so the
            // first XPath in XPathList that yields a value wins.
            _priorityBindingWithXPath = new PriorityBinding();

            PriorityBinding xmlBindingWithXPath = new PriorityBinding();
            Binding binding = null;
            Binding xmlBinding = null;

            foreach (XPathDefinition xPath in XPathList)
            {
                binding = new Binding();
                binding.XPath = xPath.XPath;

                // Each XPath gets its own converter; the two strings tell the generated XAML which
                // assembly and static member hold the hyperlink command.
                HtmlStringToXamlObjectConverter xmlConverter = new HtmlStringToXamlObjectConverter();
                xmlConverter.assemblyName = "GenericEditorSchemaProvider";
                xmlConverter.routeCommand = "xHTMLLabel.hyperlinkCommand";

                binding.Converter = xmlConverter;

                _priorityBindingWithXPath.Bindings.Add(binding);

                // Same XPath without a converter, so this priority binding delivers the XML node
                // itself rather than the converted document.
                xmlBinding = new Binding();
                xmlBinding.XPath = xPath.XPath;
                xmlBindingWithXPath.Bindings.Add(xmlBinding);
            }

            FlowDocumentViewer.SetBinding(FlowDocumentScrollViewer.DocumentProperty, _priorityBindingWithXPath);

            SetBinding(XMLNodeCorrespondingToDocumentProperty, xmlBindingWithXPath);

            // The routed command bubbles up from the Hyperlink inside the document, so binding it
            // on the viewer is enough to catch every link.
            CommandBinding cmdBinding = new CommandBinding(hyperlinkCommand, CommandBinding_Executed);
            FlowDocumentViewer.CommandBindings.Add(cmdBinding);

            VisibilitySettings();
        }

        protected void VisibilitySettings()
        {
            if (IsReadOnly)
            {
                MinWidth = 0;
                MinHeight = 0;
                // Black with alpha set to 0 is fully transparent, letting the parent's background
                // show through.
                Color transparentBlack = Colors.Black;
                transparentBlack.A = 0;
                FlowDocumentViewer.Background = new SolidColorBrush(transparentBlack);
                FlowDocumentViewer.MinWidth = 0;
                FlowDocumentViewer.MinHeight = 0;

                // The binding's source is the control itself, so visibility follows the raw XML
                // node and not the converted document.
                Binding xmlNodeBinding = new Binding();
                xmlNodeBinding.Source = this;
                xmlNodeBinding.Path = new PropertyPath("XMLNodeCorrespondingToDocument");
                xmlNodeBinding.Converter = new ValueToVisibilityConverter();

                SetBinding(FrameworkElement.VisibilityProperty, xmlNodeBinding);
            }
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Hyperlink link = e.OriginalSource as Hyperlink;
            // Starts empty so the error message still has a value if reading NavigateUri throws.
            string FormattedUri = "";

            try
            {
                if (link != null)
                {
                    // A link without NavigateUri makes ToString throw; the catch below reports it.
                    FormattedUri = link.NavigateUri.ToString();
                    Uri navigateUri = link.NavigateUri;
                    // Relative URIs and any other scheme are ignored silently; for example, a
                    // file: link opens nothing.
                    if (navigateUri.IsAbsoluteUri &&
                        (navigateUri.Scheme == Uri.UriSchemeHttp ||
                         navigateUri.Scheme == Uri.UriSchemeHttps ||
                         navigateUri.Scheme == Uri.UriSchemeMailto))
                    {
                        Process.Start(navigateUri.AbsoluteUri);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure, including Process.Start, is shown to the user together with the URI
                // text.
                MessageBox.Show(string.Format("{0}:, {1}", exc.Message, FormattedUri));
            }
        }
    }
}
