using System.Windows;
using System.Windows.Controls;
using System.Resources;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// This class is used to provide multi line capabilities to the textbox in the UI fragment
    /// </summary>
    public class xMultilineTextBox : xTextBox
    {
        /// <summary>
        /// Switches the textbox between multiple lines with scrolling and a single line
        /// </summary>
        private bool MultilineSupport
        {
            // The setter only; it fully sets both modes so the field can be switched either way.
            set
            {
                if (value)
                {
                    //req 14: to accommodate three lines as default
                    this.TextBox.MinLines = 3;
                    // No upper limit, so the box grows with content while the scroll bar handles
                    // overflow.
                    this.TextBox.MaxLines = int.MaxValue;
                    this.TextBox.AcceptsReturn = true;
                    this.TextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    this.TextBox.TextWrapping = TextWrapping.Wrap;
                }
                else
                {
                    this.TextBox.MinLines = 1;
                    this.TextBox.MaxLines = 1;
                    this.TextBox.AcceptsReturn = false;
                    this.TextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                    this.TextBox.TextWrapping = TextWrapping.NoWrap;
                }
            }
        }



        //Overridden virtual method of xFieldview called on the event of loaded.
        protected override void xFieldView_Loaded()
        {
            // Runs after the base, which forces a single line, so the multiline settings win.
            base.xFieldView_Loaded();
            //Call the multiline textbox method to initialize the textbox to incorporate multilines
            this.MultilineSupport = true;
        }
    }
}
