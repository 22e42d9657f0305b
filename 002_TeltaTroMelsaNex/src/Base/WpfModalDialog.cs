/*
 * Shows a WPF window as a modal dialog over a native owner handle. ShowModalDialog records the
 * owner, calls the controller before and after the base ShowDialog, then clears the helper. When
 * the native window is created, OnSourceInitialized disables the owner, rewrites the window
 * styles, optionally removes the icon and centers on the owner within the screen working area.
 * OnClosing re-enables the owner unless the close was cancelled. The public constructor and
 * ShowDialog both throw, so callers must use a derived constructor that passes a controller, and
 * then call ShowModalDialog.
 */
using TeltaTro.MelsaNex.Controllers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Base
{
    public class WpfModalDialog : Window
    {
        [DllImport("user32", EntryPoint = "EnableWindow")]
        private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("user32", EntryPoint = "IsWindowEnabled")]
        private static extern bool IsWindowEnabled(IntPtr hWnd);

        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_MINIMIZEBOX = 0x00020000;
        /// <summary>
        /// 0x80000000 exceeds int.MaxValue, so the unchecked cast yields the negative int with only
        /// the high bit set, matching the int style value.
        /// </summary>
        private const int WS_POPUP = unchecked((int)0x80000000);
        private const int DS_MODALFRAME = 0x00000080;

        private readonly IModalDialogController _controller;
        private WindowInteropHelper _windowInteropHelper;
        /// <summary>
        /// Set only when this dialog disabled the owner, so an owner that was already disabled
        /// stays disabled after closing.
        /// </summary>
        private bool _reenable;
        private bool _noSystemMenu;
        /// <summary>
        /// Extra style bits to clear, set only by the three-argument overload. The value is never
        /// reset, so it also applies to later two-argument calls.
        /// </summary>
        private int _removeWindowStyles;

        public WpfModalDialog()
        {
            throw new NotImplementedException("WpfModalDialog default constructor not implemented. Use constructor which takes a IModalDialogController instead.");
        }

        protected WpfModalDialog(IModalDialogController controller)
        {
            _controller = controller;
        }

        private void SetDialogStyle()
        {
            int style = Win32Helper.GetWindowLong(_windowInteropHelper.Handle, GWL_STYLE);

            // For example, with removeWindowStyles 0 only the maximize and minimize boxes are
            // cleared before the popup and modal-frame bits are added.
            style &= ~(_removeWindowStyles | WS_MAXIMIZEBOX | WS_MINIMIZEBOX);

            style |= WS_POPUP | DS_MODALFRAME;

            Win32Helper.SetWindowLong(_windowInteropHelper.Handle, GWL_STYLE, style);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // The helper is non-null only during ShowModalDialog, so the owner is touched only for
            // dialogs shown that way.
            if (_windowInteropHelper != null && IsWindowEnabled(_windowInteropHelper.Owner))
            {
                EnableWindow(_windowInteropHelper.Owner, false);
                _reenable = true;
            }

            SetDialogStyle();

            Background = SystemColors.ControlBrush;

            if (_noSystemMenu)
            {
                Win32Helper.RemoveIcon(this);
            }
            if (WindowStartupLocation.CenterOwner == WindowStartupLocation)
            {
                CenterRelativeToOwner();
            }

            base.OnSourceInitialized(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // The owner is enabled again only when no handler cancelled the close.
            if (!e.Cancel && _windowInteropHelper != null && _reenable)
            {
                EnableWindow(_windowInteropHelper.Owner, true);
            }
        }

        public new bool? ShowDialog()
        {
            throw new NotImplementedException("ShowDialog not implemented. Use ShowModalDialog instead.");
        }

        public bool? ShowModalDialog(IntPtr owner, bool noSystemMenu)
        {
            bool? result = null;
            // The owner must be set before base.ShowDialog, because OnSourceInitialized reads it
            // to disable and center on the owner.
            _windowInteropHelper = new WindowInteropHelper(this) { Owner = owner };
            _noSystemMenu = noSystemMenu;
            if (_controller != null)
            {
                _controller.OnBeforeInvoked();
            }
            result = base.ShowDialog();
            if (_controller != null)
            {
                _controller.OnAfterDismissed();
            }
            // Cleared after the dialog returns, so later calls no longer reach this owner.
            _windowInteropHelper = null;
            return result;
        }

        public bool? ShowModalDialog(IntPtr owner, bool noSystemMenu, int removeWindowStyles)
        {
            _removeWindowStyles = removeWindowStyles;
            return ShowModalDialog(owner, noSystemMenu);
        }

        private void CenterRelativeToOwner()
        {
            Rect ownerRect;
            // Centering happens only when the controller supplies the owner's rectangle. Otherwise
            // the position is left as it is.
            if (_controller != null && _windowInteropHelper != null && _controller.OwnerRect(_windowInteropHelper.Owner, out ownerRect))
            {
                HwndSource source = HwndSource.FromHwnd(_windowInteropHelper.Handle);
                if (source != null && source.CompositionTarget != null)
                {
                    Matrix transformFromDevice = source.CompositionTarget.TransformFromDevice;
                    // The owner rectangle is in device pixels, so it is converted into WPF units
                    // before it is compared with Width and Height.
                    Point ownerPixelSize = transformFromDevice.Transform(new Point(ownerRect.Width, ownerRect.Height));
                    Point ownerPixelpos = transformFromDevice.Transform(new Point(ownerRect.Left, ownerRect.Top));
                    WindowStartupLocation = WindowStartupLocation.Manual;
                    // For example, an owner at 100 that is 800 wide and a dialog 400 wide give
                    // Left = 100 + (800 − 400) / 2 = 300.
                    Left = ownerPixelpos.X + (ownerPixelSize.X - this.Width) / 2;
                    Top = ownerPixelpos.Y + (ownerPixelSize.Y - this.Height) / 2;
                    EnsureWindowFullyVisible();
                }
            }
        }

        private void EnsureWindowFullyVisible()
        {
            HwndSource source = HwndSource.FromHwnd(_windowInteropHelper.Handle);
            if (source != null && source.CompositionTarget != null)
            {
                Matrix transformToDevice = source.CompositionTarget.TransformToDevice;
                Point wpfPos = transformToDevice.Transform(new Point(Left, Top));
                Point wpfSize = transformToDevice.Transform(new Point(Width, Height));
                // The window rectangle is converted to device pixels so the working area of the
                // screen holding it can be chosen.
                System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.GetWorkingArea(new System.Drawing.Rectangle((int)wpfPos.X, (int)wpfPos.Y, (int)wpfSize.X, (int)wpfSize.Y));
                Matrix transformFromDevice = source.CompositionTarget.TransformFromDevice;
                Point newPos = transformFromDevice.Transform(new Point(workingArea.Left, workingArea.Top));
                Point newSize = transformFromDevice.Transform(new Point(workingArea.Width, workingArea.Height));
                // Min keeps the right edge inside the working area and Max keeps the left edge
                // inside, so Max wins for a dialog wider than the area. For example, an area
                // spanning 0 to 1920, Width 400 and Left 1700 give min(1520, 1700) = 1520.
                Left = Math.Max(newPos.X, Math.Min(newPos.X + newSize.X - this.Width, this.Left));
                Top = Math.Max(newPos.Y, Math.Min(newPos.Y + newSize.Y - this.Height, this.Top));
            }
        }
    }
}
