using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Provides keyboard support for ToggleButtons not associated with any UI.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", MessageId = "TeltaTro.MelsaNex.Controls", Justification = "The standard naming convention is being used")]
    public static class KeyboardToggleButton
    {
        #region Static Fields

        /// <summary>
        /// Attached check state. Setting it raises ToggleButton's Checked, Unchecked or
        /// Indeterminate routed event on the element, so ordinary toggle handlers react without a
        /// ToggleButton. It binds two-way by default, so a bound source follows keyboard toggles.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.RegisterAttached("IsChecked",
                                                typeof(Nullable<bool>),
                                                typeof(KeyboardToggleButton),
                                                new FrameworkPropertyMetadata((Nullable<bool>)false,
                                                                              FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal,
                                                                              OnIsCheckedChanged));

        /// <summary>
        /// When true, a space press on a checked item moves it to indeterminate (null) instead of
        /// unchecked.
        /// </summary>
        public static readonly DependencyProperty IsThreeStateProperty =
                DependencyProperty.RegisterAttached("IsThreeState",
                                                     typeof(bool),
                                                     typeof(KeyboardToggleButton),
                                                     new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Setting this true hooks KeyDown on the element and setting it false unhooks it. The
        /// change handler only runs on an actual change, so this property never attaches the
        /// handler twice.
        /// </summary>
        public static readonly DependencyProperty IsKeyboardToggleButtonProperty =
            DependencyProperty.RegisterAttached("IsKeyboardToggleButton",
                                                typeof(bool),
                                                typeof(KeyboardToggleButton),
                                                new FrameworkPropertyMetadata(false, OnIsKeyboardToggleButtonChanged));

        #endregion // Static Fields

        #region Methods

        /// <summary>
        /// Helper for setting IsChecked property.
        /// </summary>
        /// <param name="d">Dependency Object to set the property value to.</param>
        /// <param name="value">IsChecked Value to be set</param>
        public static void SetIsChecked(DependencyObject d, Nullable<bool> value)
        {
            d.SetValue(IsCheckedProperty, value);
        }

        /// <summary>
        /// Helper for getting IsChecked property.
        /// </summary>
        /// <param name="d">Dependency object to get the property from.</param>
        /// <returns>IsChecked</returns>
        public static Nullable<bool> GetIsChecked(DependencyObject d)
        {
            return (Nullable<bool>)d.GetValue(IsCheckedProperty);
        }

        /// <summary>
        /// IsCheckedProperty property changed handler.
        /// </summary>
        /// <param name="d">KeyboardToggleButton that changed its IsChecked.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Objects that are not UIElements keep the value but get no event.
            UIElement target = d as UIElement;
            if (target != null)
            {
                Nullable<bool> newValue = (Nullable<bool>)e.NewValue;

                if (newValue == true)
                {
                    RaiseCheckedEvent(target);
                }
                else if (newValue == false)
                {
                    RaiseUncheckedEvent(target);
                }
                else
                {
                    // A null value means indeterminate.
                    RaiseIndeterminateEvent(target);
                }
            }
        }

        /// <summary>
        /// Helper for setting IsThreeState property.
        /// </summary>
        /// <param name="d">Dependency Object to set the property value to.</param>
        /// <param name="value">IsThreeState value to be set</param>
        public static void SetIsThreeState(DependencyObject d, bool value)
        {
            d.SetValue(IsThreeStateProperty, value);
        }

        /// <summary>
        /// Helper for getting IsThreeState property.
        /// </summary>
        /// <param name="d">Dependency object to get the property from.</param>
        /// <returns>IsThreeState</returns>
        public static bool GetIsThreeState(DependencyObject d)
        {
            return (bool)d.GetValue(IsThreeStateProperty);
        }

        /// <summary>
        /// Helper for setting IsKeyboardToggleButton property.
        /// </summary>
        /// <param name="d">Dependency Object to set the property value to.</param>
        /// <param name="value">IsKeyboardToggleButton Value to be set</param>
        public static void SetIsKeyboardToggleButton(DependencyObject d, bool value)
        {
            d.SetValue(IsKeyboardToggleButtonProperty, value);
        }

        /// <summary>
        /// Helper for getting IsKeyboardToggleButton property.
        /// </summary>
        /// <param name="d">Dependency object to get the property from.</param>
        /// <returns>IsKeyboardToggleButton</returns>
        public static bool GetIsKeyboardToggleButton(DependencyObject d)
        {
            return (bool)d.GetValue(IsKeyboardToggleButtonProperty);
        }

        /// <summary>
        /// IsKeyboardToggleButtonProperty property changed handler.
        /// </summary>
        /// <param name="d">UIElement that changed its IsKeyboardToggleButton.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnIsKeyboardToggleButtonChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IInputElement element = d as IInputElement;
            if (element != null)
            {
                if ((bool)e.NewValue)
                {
                    element.KeyDown += new KeyEventHandler(OnKeyDown);
                }
                else
                {
                    // Removal works with a new delegate because delegates to the same static
                    // method compare equal.
                    element.KeyDown -= new KeyEventHandler(OnKeyDown);
                }
            }
        }

        /// <summary>
        /// Raise Checked event on the UIElement target.
        /// </summary>
        /// <param name="target">UIElement</param>
        /// <returns>RoutedEventArgs for Checked event.</returns>
        internal static RoutedEventArgs RaiseCheckedEvent(UIElement target)
        {
            // A null target raises nothing and returns null.
            if (target == null)
            {
                return null;
            }

            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = ToggleButton.CheckedEvent;
            RaiseEvent(target, args);
            return args;
        }

        /// <summary>
        /// Raise Unchecked event on the UIElement target.
        /// </summary>
        /// <param name="target">UIElement</param>
        /// <returns>RoutedEventArgs for Unchecked event.</returns>
        internal static RoutedEventArgs RaiseUncheckedEvent(UIElement target)
        {
            if (target == null)
            {
                return null;
            }

            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = ToggleButton.UncheckedEvent;
            RaiseEvent(target, args);
            return args;
        }

        /// <summary>
        /// Raise Indeterminate event on the UIElement target.
        /// </summary>
        /// <param name="target">UIElement</param>
        /// <returns>RoutedEventArgs for Indeterminate event.</returns>
        internal static RoutedEventArgs RaiseIndeterminateEvent(UIElement target)
        {
            if (target == null)
            {
                return null;
            }

            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = ToggleButton.IndeterminateEvent;
            RaiseEvent(target, args);
            return args;
        }

        /// <summary>
        /// Raises the specified event on the specified target.
        /// </summary>
        /// <param name="target">DependencyObject target to raise the event on.</param>
        /// <param name="args">RoutedEventArgs to be raised.</param>
        private static void RaiseEvent(DependencyObject target, RoutedEventArgs args)
        {
            // Only a UIElement or ContentElement can have the event raised on it.
            if (target is UIElement)
            {
                (target as UIElement).RaiseEvent(args);
            }
            else if (target is ContentElement)
            {
                (target as ContentElement).RaiseEvent(args);
            }
        }

        /// <summary>
        /// KeyDown event handler for the KeyboardToggleButton.
        /// </summary>
        /// <param name="sender">Sender of KeyDown event.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only keys whose original source is the sender itself count, so a space typed in a
            // nested control and bubbling up does not toggle the item.
            if ((e.OriginalSource == sender) && (e.Key == Key.Space))
            {
                if ((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
                {
                    // If ALT is pressed, the event is going to open a menu and we should skip here.
                    return;
                }

                DependencyObject selectedItem = sender as DependencyObject;
                // From here on, the state read and written is that of the object returned for the
                // sender, not of the sender.
                selectedItem = LegendFramePropertiesDialog.GetSelectedListItem(selectedItem);
                if (selectedItem != null)
                {
                    UpdateIsChecked(selectedItem);
                    // This runs after the toggle so the parent list sees the new state.
                    UpdateParent(selectedItem);
                }

                // The space is consumed even when no item was found, so later handlers never see
                // it.
                e.Handled = true;
            }
        }

        private static void UpdateParent(DependencyObject d)
        {
            if (d == null)
            {
                return;
            }

            Nullable<bool> isChecked = GetIsChecked(d);
            // An indeterminate result leaves the parent list untouched.
            if (isChecked.HasValue)
            {
                LegendFramePropertiesDialog.UpdateParentList(d, isChecked.Value);
            }
        }

        /// <summary>
        /// Updates IsChecked value for the specified DependencyObject. 
        /// </summary>
        /// <param name="d">Selected DependencyObject</param>
        private static void UpdateIsChecked(DependencyObject d)
        {
            if (d == null)
            {
                return;
            }

            // The cycle is unchecked to checked, checked to indeterminate when three-state (else
            // unchecked), and indeterminate to unchecked. A three-state item runs false, true,
            // null, false; a two-state item runs false, true, false.
            Nullable<bool> isChecked = GetIsChecked(d);
            if (isChecked == true)
            {
                SetIsChecked(d, GetIsThreeState(d) ? null : (bool?)false);
            }
            else
            {
                // HasValue maps false to true and null to false.
                SetIsChecked(d, (bool?)isChecked.HasValue);
            }
        }

        #endregion // Methods
    }
}
