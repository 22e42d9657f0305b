using System;
using System.Xml;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Resources;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// this is the xTextBox introduced in this version of the release
    /// this will be the single line textbox 
    /// This class will be the base class for all the other textbox implimentations
    /// </summary>
    public class xTextBox : xFieldView
    {
        //Contracts matching with dblXTextBox
        protected static readonly DependencyProperty XMLNodeCorrespondingToTextBoxProperty =
                                                    DependencyProperty.Register("XMLNodeCorrespondingToTextBox",
                                                             typeof(object), typeof(xTextBox),
                                                               new UIPropertyMetadata(null));

        //Private member variable to find if processing of save
        private bool _bProcessingSaveEvent = false;

        //Overridden method which creates content UI when called
        protected override FrameworkElement CreateContentUI()
        {
            // Every text box field is built on a plain TextBox; subclasses change its settings on
            // load.
            _frameworkElement = new TextBox();
            return _frameworkElement;
        }

        //Overridden virtual method of xFieldview called on the event of loaded.
        protected override void xFieldView_Loaded()
        {
            base.xFieldView_Loaded();

            TextBox.MaxLines = 1;
            TextBox.AcceptsReturn = false;
        }

        /// <summary>
        /// This property would provide us with the mapped Textbox object from UIElement
        /// </summary>
        protected TextBox TextBox
        {
            get
            {
                return _frameworkElement as TextBox;
            }
        }

        /// <summary>
        /// This virtual function will bind the textbox with the correct dependency property
        /// </summary>
        protected override void DoDataBinding()
        {

            //Using PriorityBinding to bind with multiple XPaths
            PriorityBinding pbnd_SecondaryBinding = new PriorityBinding();
            _priorityBindingWithXPath = new PriorityBinding();

            Binding binding = null;
            foreach (XPathDefinition XPathEnumerator in XPathList)
            {
                binding = new Binding();
                binding.XPath = XPathEnumerator.XPath;
                binding.Mode = BindingMode.TwoWay;

                // ********* BEGIN : OBLIGATION *********
                if (this.DataBindingDetail.Obligation == Obligation.MANDATORY)
                {
                    binding.ValidationRules.Add(new ValueRequiredRule());
                }
                // ********* BEGIN : VALIDATIONRULE FOR OBLIGATION *********

                //Enum that added to the priority binding, first is priority many to few
                _priorityBindingWithXPath.Bindings.Add(binding);

                //Now secondary binding, a dummy oneway, for getting the object for the xml node
                //So that if notation vocab clicked
                binding = new Binding();

                binding.XPath = XPathEnumerator.XPath;
                binding.Mode = BindingMode.OneWay;
                pbnd_SecondaryBinding.Bindings.Add(binding);
            }

            // The one-way bindings expose the first XML node found by the paths, for the save
            // handler.
            SetBinding(XMLNodeCorrespondingToTextBoxProperty, pbnd_SecondaryBinding);

            //Binding it to the spepcific dependency property.
            TextBox.SetBinding(TextBox.TextProperty, _priorityBindingWithXPath);
        }

        /// <summary>
        /// event handling on Textchanged
        /// </summary>
        protected override void SetContentChangedEventHandler()
        {
            TextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
        }

        /// <summary>
        /// The xml node bound to the textbox
        /// </summary>
        protected object XMLNodeCorrespondingToTextBox
        {
            get { return GetValue(XMLNodeCorrespondingToTextBoxProperty); }
        }

        /// <summary>
        /// Handles the event when the text content is changed and the wrappers are notified of the change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A text change caused by the save trim must not flag the record as changed again; the
            // flag is cleared on that one change.
            if (!_bProcessingSaveEvent)
            {
                OnRecordChanged(this, null);
            }
            else
            {
                _bProcessingSaveEvent = false;
            }
        }

        /// <summary>
        /// Overridden virtual method of xfieldview which is invoked on the save event based on the property that is dependend obtains the record and 
        /// replaces the same in the xmldata provider if required
        /// In case of xTextBox the resulting property is again used to change the record object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnSaveEvent(object sender, EventArgs e)
        {
            if (XMLNodeCorrespondingToTextBox != null)
            {
                XmlNode node = XMLNodeCorrespondingToTextBox as XmlNode;
                if (node != null)
                {
                    // The flag is set only when trimming changes the text, since otherwise no
                    // TextChanged fires to clear it and the next real edit would not be reported.
                    _bProcessingSaveEvent = node.InnerText != node.InnerText.Trim();
                    node.InnerText = node.InnerText.Trim();
                }
            }
        }
    }
}
