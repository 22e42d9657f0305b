/*
 * Holds a native window handle and makes it the owner of any WPF window passed to SetWindowOwner,
 * which ViewMetadata passes along as a callback; a zero handle leaves ownership untouched.
 */
using System;

namespace TeltaTro.MelsaNex.Dialogs
{
    public class WindowOwner
    {
        private IntPtr _hwnd = IntPtr.Zero;

        public WindowOwner(IntPtr hwnd)
        {
            _hwnd = hwnd;
        }

        public void SetWindowOwner(System.Windows.Window window)
        {
           if (_hwnd != IntPtr.Zero)
            {
                System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = _hwnd;
            }        
        }
    }
}
