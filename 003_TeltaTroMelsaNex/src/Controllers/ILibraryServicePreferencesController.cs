using System.Linq;
using System.ServiceModel.Configuration;
using System.ServiceModel;
using TeltaTro.MelsaNex.LibraryServices;
using System.Security.Permissions;
using System.ServiceModel.Description;
using TeltaTro.MelsaNex.Dialogs;
namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// Interface for preferences controller to abstract view
    /// </summary>
    public interface ILibraryServicePreferencesController : IModalDialogController
    {
        /// <summary>
        /// Get the preferences for Library Service
        /// </summary>
        LibraryServicePrefs LibraryServicePreferences { get; }
        /// <summary>
        /// Gets the Library Service URL ( taken from the configuration file )
        /// </summary>
        string LibServiceURL { get; }
        /// <summary>
        /// Get the capability time out
        /// </summary>
        int CapabilityTimeOut { get; }
        /// <summary>
        /// Get the request time out
        /// </summary>
        int RequestTimeOut { get; }
        /// <summary>
        /// Get the authentication time out
        /// </summary>
        int AuthenticationTimeOut { get; }
        /// <summary>
        /// Gets the availability mode of Library Service.
        /// </summary>
        AvailabilityMode LibSvcAvailabilityMode { get; }
        /// <summary>
        /// Called when OK is pressed on the preferences dialog
        /// </summary>
        bool OnOK();

        /// <summary>
        /// Called when Cancel is pressed on the preferences dialog
        /// </summary>
        void OnCancel();
        /// <summary>
        /// Show the help associated with this dialog
        /// </summary>
        void ShowHelp();
        /// <summary>
        /// Tests the URL and shows the appropriate message to the user
        /// </summary>
        bool TestURL();
    }
}
