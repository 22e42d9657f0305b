using TeltaTro.MelsaNex.LibraryServices;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// Interface to be implemented by the host to hand its Library Service on to the dialogs
    /// </summary>
    public interface ILibraryServiceController
    {
        /// <summary>
        /// Gets the library service information
        /// </summary>
        LibraryServiceInfo LibServiceInfo { get; }
    }
}
