/*
 * Picks the DataTemplate for a legend row: RangeLegendRowVm items get the "RangeLegendRowTemplate"
 * resource, and other LegendRowVm items get "LegendRowTemplate", both looked up from the
 * container.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.MelsaNex.Controls
{
    internal class RowTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (null != element && item is LegendRowVm)
            {
                if (item is RangeLegendRowVm)
                {
                    // FindResource searches up from the element and throws if the key is not
                    // found, so both template keys must be defined where the container can reach
                    // them.
                    return element.FindResource("RangeLegendRowTemplate") as DataTemplate;
                }
                else
                {
                    return element.FindResource("LegendRowTemplate") as DataTemplate;
                }
            }
            
            // Reached when the item is not a LegendRowVm or the container is not a
            // FrameworkElement.
            return null;
        }
    }
}
