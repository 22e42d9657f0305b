using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Controls
{
    #region VisualTreeHelper Helpers

    public class MiVisualTreeHelper
    {
        /// <summary>
        /// Descends the visual tree starting at the given DependencyObject
        /// and returns the first object of the given type.
        /// </summary>
        public static T FindChild<T>(DependencyObject obj) where T : DependencyObject
        {
            // Search is depth first and pre-order: each child is tested before its own
            // descendants, and earlier siblings win.
            if (obj == null)
                return null;

            DependencyObject child = null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                if (child != null)
                {
                    // Matches the exact runtime type only, so a subclass of T is not found here,
                    // unlike FindParent, which accepts subclasses.
                    if (child.GetType() == typeof(T))
                        break;
                    else
                    {
                        // The recursive result overwrites child; when it is null the loop moves on
                        // to the next sibling.
                        child = FindChild<T>(child);
                        if (child != null && child.GetType() == typeof(T))
                            break;
                    }
                }
            }
            // If the last child examined did not match, it is not a T and this cast yields null.
            return child as T;
        }

        /// <summary>
        /// Walks the visual tree up from v the first object of matching type 
        /// or null if reaching the root without finding a match
        /// </summary>
        public static T FindParent<T>(Visual v) where T : Visual
        {
            if (v == null)
                return null;

            // Starts at the parent, so v itself is never returned even when it is a T.
            v = VisualTreeHelper.GetParent(v) as Visual;

            while (v != null)
            {
                T tmp = v as T;
                if (tmp != null)
                    return tmp;

                v = VisualTreeHelper.GetParent(v) as Visual;
            }

            return null;
        }

        /// <summary>
        /// Looks for a child control within a parent by name
        /// </summary>
        public static T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            if (parent == null)
                return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                // Only the Name property is compared; elements that carry no name give null and
                // never match a non-null name.
                string controlName = child.GetValue(Control.NameProperty) as string;
                if (controlName == name)
                {
                    // A name match returns at once even if the element is not a T; the cast then
                    // gives null and the search stops without looking further.
                    return child as T;
                }
                T result = FindVisualChildByName<T>(child, name);
                if (result != null)
                    return result;
            }
            return null;
        }

        public static Button FindButtonByCommand(DependencyObject parent, string command)
        {
            if (parent == null)
                return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                // Each child is tested when it is a Button, else its whole subtree is searched.
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                Button result = child as Button ?? FindButtonByCommand(child, command);
                if (result == null)
                    continue;
                else
                {
                    System.Windows.Input.RoutedUICommand cmd = result.Command as System.Windows.Input.RoutedUICommand;
                    if (cmd != null)
                    {
                        string strCmd = cmd.Name;
                        if (strCmd == command)
                            return result;
                    }
                    else
                    {
                        // Only a Button whose Command is not a RoutedUICommand is searched into
                        // further.
                        Button button = FindButtonByCommand(result, command);
                        if (button != null)
                            return button;
                    }
                }
            }
            return null;
        }
    }

    #endregion
}
