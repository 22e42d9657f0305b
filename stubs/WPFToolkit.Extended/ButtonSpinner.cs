// Stand-in for the Extended WPF Toolkit's ButtonSpinner, SpinEventArgs and SpinDirection: a content
// area with an up and a down button beside it; each press raises Spin with its direction.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// The way a spin goes: Increase for the up button, Decrease for the down button.
    /// </summary>
    public enum SpinDirection
    {
        Increase,
        Decrease
    }

    /// <summary>
    /// Data of the Spin event.
    /// </summary>
    public class SpinEventArgs : RoutedEventArgs
    {
        public SpinEventArgs(SpinDirection direction)
            : base(ButtonSpinner.SpinEvent)
        {
            Direction = direction;
        }

        public SpinDirection Direction { get; private set; }
    }

    /// <summary>
    /// Shows its content with two repeat buttons on the right; pressing (or holding) one raises Spin.
    /// </summary>
    public class ButtonSpinner : ContentControl
    {
        public static readonly RoutedEvent SpinEvent =
            EventManager.RegisterRoutedEvent("Spin", RoutingStrategy.Bubble, typeof(EventHandler<SpinEventArgs>), typeof(ButtonSpinner));

        public event EventHandler<SpinEventArgs> Spin
        {
            add { AddHandler(SpinEvent, value); }
            remove { RemoveHandler(SpinEvent, value); }
        }

        public ButtonSpinner()
        {
            var buttons = new FrameworkElementFactory(typeof(UniformGrid));
            buttons.SetValue(UniformGrid.ColumnsProperty, 1);
            buttons.SetValue(DockPanel.DockProperty, Dock.Right);
            buttons.AppendChild(CreateButton("\u25B2", SpinDirection.Increase));
            buttons.AppendChild(CreateButton("\u25BC", SpinDirection.Decrease));

            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(buttons);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BorderBrushProperty, SystemColors.ControlDarkBrush);
            border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            border.AppendChild(panel);

            Template = new ControlTemplate(typeof(ButtonSpinner)) { VisualTree = border };
        }

        private static FrameworkElementFactory CreateButton(string glyph, SpinDirection direction)
        {
            var button = new FrameworkElementFactory(typeof(RepeatButton));
            button.SetValue(ContentControl.ContentProperty, glyph);
            button.SetValue(Control.FontSizeProperty, 6.0);
            button.SetValue(Control.PaddingProperty, new Thickness(2, 0, 2, 0));
            button.SetValue(UIElement.FocusableProperty, false);
            button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, e) =>
            {
                var spinner = ((FrameworkElement)sender).TemplatedParent as ButtonSpinner;
                if (spinner != null)
                {
                    spinner.RaiseEvent(new SpinEventArgs(direction));
                }
                e.Handled = true;
            }));
            return button;
        }
    }
}
