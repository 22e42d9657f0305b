/*
 * Declares what the legend frame properties dialog controller offers: showing the dialog for a
 * LegendFrameProperties object, showing help, picking a font, and recalculating record counts and
 * default text for a frame.
 */
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// Controller for the Legend Label Designer dialog box
    /// </summary>
    public interface ILegendFramePropertiesController : IModalDialogController
    {
        bool ShowDialog(Controls.LegendFrameProperties legendFrameProperties);
        bool ShowDialog(Controls.LegendFrameProperties legendFrameProperties, uint fHandleThemeProperties);
        void ShowDialogHelp();

        /// <summary>
        /// The current font values go in through the in-prefixed parameters, and the chosen values
        /// come back through the matching out parameters.
        /// </summary>
        bool ShowFontPicker
            (string inFontFamily, double inSize, bool inItalic, bool inBold, Color inColor,
             out string outFontFamily, out double outSize, out bool outItalic, out bool outBold,
            out Color outColor);

        void RecalcRecordCounts(Controls.LegendFrameProperties legendFrameProperties);
        void RecalcDefaultText(Controls.LegendFrameProperties legendFrameProperties);
    }
}
