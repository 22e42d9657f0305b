using TeltaTro.MelsaNex.LibraryServices;
using TeltaTro.MelsaNex;
using System.ServiceModel;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// Interface to be implemented to provide this instance into library view
    /// </summary>
    public interface ILibraryViewController : IModalDialogController
    {
        /// <summary>
        /// Gets the library service information
        /// </summary>
        LibraryServiceInfo LibServiceInfo { get; }

        /// <summary>
        /// Gets the selected path.
        /// </summary>
        string SelectedFolderPath { get; }

        /// <summary>
        /// Gets the view managed table in metadata editor
        /// </summary>
        bool ViewMetadataOfManagedTable { get; }

        /// <summary>
        /// Gets the open managed table in TeltaTro
        /// </summary>
        bool OpenManagedTable { get; }

        /// <summary>
        /// Called when OK is pressed in the dialog
        /// </summary>
        bool OnOK();

        /// <summary>
        /// Called when Cancel is pressed in the dialog
        /// </summary>
        void OnCancel();

        /// <summary>
        /// Shows the appropriate help for the dialog
        /// </summary>
        void ShowHelp();

        /// <summary>
        /// Shows the specified message text  on the user interface
        /// </summary>
        /// <param name="strMessage">The message text.</param>
        void ShowMessage(string strMessage);
    }
}
