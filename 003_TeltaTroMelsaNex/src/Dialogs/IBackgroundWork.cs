using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// Interface for modal dialog controllers
    /// </summary>
    public interface IBackgroundWork : IModalDialogController
    {
        /// <summary>
        /// Returns whether the background work succeeded; callers decide what follows from false.
        /// </summary>
        bool DoWork();
    }
}
