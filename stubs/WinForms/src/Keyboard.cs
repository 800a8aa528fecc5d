// Stand-in for WPF's System.Windows.Input.Keyboard and Key (PresentationCore), used inside Windows Forms code; absent on Mono.
using System.Windows.Forms;

namespace System.Windows.Input
{
    /// <summary>Keyboard keys that Windows Forms code asks about.</summary>
    public enum Key
    {
        LeftCtrl,
        LeftAlt,
    }

    /// <summary>Keyboard state read through Windows Forms.</summary>
    public static class Keyboard
    {
        /// <summary>
        /// True while the key is held, from Control.ModifierKeys; that reports Ctrl and Alt without
        /// telling the left key from the right one.
        /// </summary>
        public static bool IsKeyDown(Key key)
        {
            Keys modifiers = Control.ModifierKeys;
            switch (key)
            {
                case Key.LeftCtrl:
                    return (modifiers & Keys.Control) == Keys.Control;
                case Key.LeftAlt:
                    return (modifiers & Keys.Alt) == Keys.Alt;
                default:
                    return false;
            }
        }
    }
}
