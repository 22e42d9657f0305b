/*
 * Hooks that a modal dialog calls around its display and to get its owner's bounds.
 */
using System.Windows;

namespace TeltaTro.MelsaNex.Controllers
{
    public interface IModalDialogController
    {
        void OnBeforeInvoked();
        void OnAfterDismissed();
        /// <summary>
        /// Returns false when no rectangle is available, and the dialog then skips centering.
        /// </summary>
        bool OwnerRect(System.IntPtr owner, out Rect ownerRect);
    }
}
