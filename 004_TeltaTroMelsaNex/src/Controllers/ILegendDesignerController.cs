using System.Windows.Input;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// Controller for the Legend Designer dialog
    /// </summary>
    public interface ILegendDesignerController : IModalDialogController
    {
        bool OnCommand(RoutedCommand command);

        void NotifyWinContentsChanged();

        void SetCustomLayout();
        void SetAutoLayout(bool bVertical);

        bool InitializeView();

        /// <summary>
        /// The handle parameters are uint values passed through as they are.
        /// </summary>
        bool UpdateSwatches(uint hParentVl);
        bool UpdateReferenceSamples();

        /// <summary>
        /// Without a handle every style is refreshed.
        /// </summary>
        bool RefreshStyles(); // no param = refresh all
        bool RefreshStyles(uint hParentVl);
         
        void OnContextMenuRequested();

        void ReportErrors(bool bImmediate);

        void OnFramePropertiesDialog(int legendNum);

        void OnModifyThematics(int legendNum);

        void NotifyKeyDown(KeyEventArgs e);

        void OnFrameSelectionChanged();
        bool UpdateThemeColumnsNumber(Controls.LegendControl legend);
        bool QuickRefresh();
        string GetWindowTitle();
        bool SetWindowTitle(string windowTitle);
        bool RunMapBasicCommand(string mbCommand);

        /// <summary>
        /// Get the map window to which this legend applies
        /// </summary>
        /// <returns>integer identifying map window</returns>
        int GetLegendMapWindow();

        /// <summary>
        /// Returns true if the child window supplied as the parameter is a thematic map and legend
        /// frame must be laid out in mmunits rather then twips 
        /// </summary>
        bool IsThemeFrame(int frameId);
        string GetStringResource(int resId);
    }
}
