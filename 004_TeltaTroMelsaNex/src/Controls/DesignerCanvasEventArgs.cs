using System.Windows;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Data of the DesignerCanvasChanged routed event. The event is raised on the designer item
    /// that changed, so OriginalSource is that item.
    /// </summary>
    public class DesignerCanvasEventArgs : RoutedEventArgs
    {
        public DesignerCanvasEventArgs(RoutedEvent routedEvent, DesignerCanvasEventType eventType)
            : base(routedEvent)
        {
            EventType = eventType;
        }

        /// <summary>
        /// What happened to the item: moved, resized, or its height is being dragged.
        /// </summary>
        public DesignerCanvasEventType EventType { get; private set; }
    }
}
