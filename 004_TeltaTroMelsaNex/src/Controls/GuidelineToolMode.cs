namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Used to determine the orientation of guidelines when drawn on the canvas.
    /// </summary>
    public enum GuidelineOrientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// The GuidelineToolMode enumeration is used by the DesignerCanvas to
    /// represent visually the state of the pointer activity it represents. 
    /// </summary>
    public enum GuidelineToolMode
    {
        None,
        VerticalTool,
        HorizontalTool
    }

    /// <summary>
    /// Enumeration of possible snap direction. Geometries can snap to either the left or right
    /// or to the top or bottom.
    /// </summary>
    public enum GuidelineSnapDirection
    {
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>
    /// Any matches every designer canvas event type.
    /// </summary>
    public enum DesignerCanvasEventType
    {
        Any,
        DesignerItemMoved,
        DesignerItemResized,
        // does not change the legend height 
        // only used to unfreeze the rows whhle the mouse is down
        DesignerItemHeightChanging
    }

    /// <summary>
    /// Handler signature for the routed events raised by the DesignerCanvas.
    /// </summary>
    public delegate void DesignerCanvasRoutedEventHandler(object sender, DesignerCanvasEventArgs e);
}
