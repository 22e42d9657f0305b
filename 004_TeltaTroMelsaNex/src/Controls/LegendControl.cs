using TeltaTro.MelsaNex.Controllers;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// interface for displaying swatches in WPF
    /// </summary>
    public interface ISwatchDrawing
    {
        #region Properties (2) 

        /// <summary>
        /// The WPF drawing that the converter wraps in a DrawingBrush.
        /// </summary>
        System.Windows.Media.Drawing InternalDrawing { get; }

        bool IsEmpty { get; }

        #endregion Properties 

        #region Methods (1) 

        void Freeze();

        #endregion Methods 

        double Width { get; }

        double Height { get; }
    }

    /// <summary>
    /// Legend Flags
    /// </summary>
    [Flags]
    public enum LegendFlags
    {
        None = 0,
        HasAllOthers = 1,
        SupportsRecordCount = 2,
        SupportsCustomOrder = 4,
        SupportsDefaultOrder = 8,
        SupportsLabelSorting = 16
    }

    public enum TextObjectType { Title, Subtitle, Row }

    public interface ILegendDesignerView
    {
        #region Methods (7) 

        bool OnCommand(RoutedCommand command);
        ILegendDesignerController Controller { get; set; }

        /// <summary>
        /// Returns the DPI scaling factors in WPF device units
        /// </summary>
        /// <param name="dpiDx">horizontal DPI scaling factor in WPF device units</param>
        /// <param name="dpiDy">vertical DPI scaling factor in WPF device units</param>
        void GetDpiScaleFactors(out double dpiDx, out double dpiDy);

        /// <summary>
        /// Adds the legend to Legend Designer Canvas at a position
        /// </summary>
        /// <param name="legendControl">legend frame to be added</param>
        /// <param name="x">x position of the legend frame</param>
        /// <param name="y">y position of the legend frame</param>
        /// <returns>true if added successfully</returns>
        bool AddLegend(Controls.LegendControl legendControl, double x, double y);

        /// <summary>
        /// Adds the legend to Legend Designer Canvas. the xy position of the legend frame is (0,0)
        /// </summary>
        /// <param name="legend">legend to the added</param>
        /// <returns>true if added successfully</returns>
        bool AddLegend(Controls.LegendControl legend);

        /// <summary>
        /// Arranges legend frames in auto layout
        /// </summary>
        /// <param name="bVerticalLayout">horizontal layout if false</param>
        void AutoArrange(bool bVerticalLayout);
        /// <summary>
        /// Arranges legend frames in auto layout but only from a certain one onwards.
        /// </summary>
        /// <param name="bVerticalLayout">horizontal layout if false</param>
        void AutoArrange(bool bVerticalLayout, int startIndex);

        /// <summary>
        /// Removes the legend from Designer canvas
        /// </summary>
        /// <param name="legendControl">legend frame to be removed</param>
        void RemoveLegend(LegendControl legendControl);
        /// <summary>
        /// Sets the legend visiblity
        /// </summary>
        /// <param name="legendControl">legend frame to be addected</param>
        /// <param name="bVisible">flag (true if visible)</param>
        void SetLegendVisibility(Controls.LegendControl legendControl, bool bVisible);

        /// <summary>
        /// Sets or clears the guidelines shown in designer canvas.
        /// </summary>
        /// <param name="show">if true, sets the guidelines, else clears all</param>
        void ShowHideGuidelines(bool show);
        /// <summary>
        /// Removes all guidelines on the legend designer. 
        /// </summary>
        void RemoveAllGuidelines();
        /// <summary>
        /// Sets the color of the guidelines for the designer canvas.
        /// </summary>
        /// <param name="color">guideline color</param>
        void SetGuidelineSettings(System.Windows.Media.Color color);
        void SetGridSettings(System.Windows.Media.Color color, bool showGrid, bool snapToGrid);
        bool IsLegendFrameSelected(Controls.LegendControl legendControl);

        /// <summary>
        /// Launches the legend properties dialog
        /// </summary>
        void FrameProperties();

        /// <summary>
        /// Sets the position of the legend frame in the device unit
        /// </summary>
        /// <param name="item">legend instance</param>
        /// <param name="x">x position multiple of device units</param>
        /// <param name="y">y position multiple of device units</param>
        /// <returns>true if Set is successful</returns>
        bool SetLegendPosition(Controls.LegendControl item, double x, double y);

        /// <summary>
        /// Gets the position of the legend frame in the device unit
        /// </summary>
        /// <param name="legend">instance of legend frame</param>
        /// <param name="x">x position multiple of device units</param>
        /// <param name="y">y position multiple of device units</param>
        /// <returns>true is successful</returns>
        bool GetLegendPosition(Controls.LegendControl legend, ref double x, ref double y);

        /// <summary>
        /// Gets the height of the legend frame in WPF device unit
        /// </summary>
        /// <param name="legend">instance of legend frame</param>
        /// <returns>return the height of the legend frame</returns>
        double GetLegendHeight(Controls.LegendControl legend);
        /// <summary>
        /// Gets the width of the legend frame in WPF device unit
        /// </summary>
        /// <param name="legend">instance of legend frame</param>
        /// <returns>returns the width of the legendframe</returns>
        double GetLegendWidth(Controls.LegendControl legend);

        /// <summary>
        /// largeMove picks a bigger step size than a normal move.
        /// </summary>
        bool MoveSelectedLegendFrames(double xOffset, double yOffset, bool largeMove);
        #endregion Methods 

        #region Properties (1) 

        bool CanRemoveAllGuideLines { get; }

        /// can the selected frame be deleted?
        bool CanRemoveFrames { get; }
        bool CanEditProperties { get; }
        bool IsToolBarVisible { get; set; }


        #endregion
        
        /// <summary>
        /// Sets the height property of the Legend Frame
        /// </summary>
        /// <param name="legend">legend Frame</param>
        /// <param name="height">height</param>
        bool SetLegendHeight(LegendControl legend, double height);

        /// <summary>
        /// Sets the column property of the Legend Frame
        /// </summary>
        /// <param name="legend">legend Frame</param>
        /// <param name="numColumns">number of columns</param>
        void SetLegendColumns(LegendControl legend, int numColumns);

        /// <summary>
        /// Sets the order type of the rows in the LegendFrame
        /// </summary>
        /// <param name="legend">legend Frame</param>
        /// <param name="orderType">order</param>
        bool SetLegendOrder(LegendControl legend, Order orderType);
        /// <summary>
        /// Sets the display order on a row. Analog to MapBasic SET FRAME statement otherwise. 
        /// </summary>
        bool SetLegendRowDisplayIndex(Controls.LegendControl legend, int rowIndexToChange, int newDisplayIndex);
        /// <summary>
        /// Mainly used a message router to the designer canvas view for legend updates.
        /// </summary>
        void UpdateControl(LegendControl legend, bool bUpdateRowDisplay);
        /// <summary>
        /// Returns the dimentions of the visible client region as taken into account from scrollbars, 
        /// zoom, page rects and rulers.
        /// </summary>
        /// <param name="width">width in WPF device units</param>
        /// <param name="height">height in WPF device units</param>
        /// <returns>true if visible size could be determined</returns>
        bool GetVisibleSize(ref double width, ref double height);

        void DisableLegendDesignerWindow();
    }

    /// <summary>
    /// Items on the designer canvas that take part in rubber-band selection must implement this.
    /// </summary>
    public interface ISelectable
    {
        #region Properties (1) 

        bool IsSelected { get; set; }

        #endregion Properties 
    }

    /// <summary>
    /// Specifies the behaviour of legend rows 
    /// </summary>
    public enum Order
    {
        Default,
        Ascending,
        Descending,
        LabelAscending,
        LabelDescending,
        Custom
    }
}
