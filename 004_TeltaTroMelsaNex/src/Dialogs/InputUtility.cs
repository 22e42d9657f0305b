using System.Windows.Input;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// Modifier key state for mouse handlers that extend a selection with Shift or Ctrl.
    /// </summary>
    public static class InputUtility
    {
        /// <summary>
        /// True while either Shift key is held down.
        /// </summary>
        public static bool IsShiftPressed
        {
            get
            {
                return (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            }
        }

        /// <summary>
        /// True while either Ctrl key is held down.
        /// </summary>
        public static bool IsCtrlPressed
        {
            get
            {
                return (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
            }
        }
    }
}
