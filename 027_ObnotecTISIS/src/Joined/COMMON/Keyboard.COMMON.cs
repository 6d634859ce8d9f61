// Keyboard as the views and controls name it (Keyboard.Modifiers ...): the WPF keyboard. Inside Obnotec.TISIS
// the simple name Keyboard meets the namespace Obnotec.TISIS.Keyboard (keyboard parts 017/025/052) first, so
// these forwarders stand nearer to the callers.
using System.Windows;
using System.Windows.Input;

namespace Obnotec.TISIS.Views
{
    internal static class Keyboard
    {
        public static ModifierKeys Modifiers { get { return System.Windows.Input.Keyboard.Modifiers; } }

        public static IInputElement FocusedElement { get { return System.Windows.Input.Keyboard.FocusedElement; } }

        public static IInputElement Focus(IInputElement _Element) { return System.Windows.Input.Keyboard.Focus(_Element); }

        public static bool IsKeyDown(Key _Key) { return System.Windows.Input.Keyboard.IsKeyDown(_Key); }

        public static void ClearFocus() { System.Windows.Input.Keyboard.ClearFocus(); }
    }
}

namespace Obnotec.TISIS.Controls
{
    internal static class Keyboard
    {
        public static ModifierKeys Modifiers { get { return System.Windows.Input.Keyboard.Modifiers; } }

        public static IInputElement FocusedElement { get { return System.Windows.Input.Keyboard.FocusedElement; } }

        public static IInputElement Focus(IInputElement _Element) { return System.Windows.Input.Keyboard.Focus(_Element); }

        public static bool IsKeyDown(Key _Key) { return System.Windows.Input.Keyboard.IsKeyDown(_Key); }

        public static void ClearFocus() { System.Windows.Input.Keyboard.ClearFocus(); }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainWindow
    {
        /// <summary>The WPF keyboard (the window's Keyboard.Modifiers reads).</summary>
        private static class Keyboard
        {
            public static System.Windows.Input.ModifierKeys Modifiers { get { return System.Windows.Input.Keyboard.Modifiers; } }
        }
    }
}
