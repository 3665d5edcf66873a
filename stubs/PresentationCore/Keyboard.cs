// Stand-in for WPF's PresentationCore under Mono, which has none: only the member that Form1 calls,
// Keyboard.Modifiers, taken from the modifier keys that WinForms sees held down.
namespace System.Windows.Input
{
    public static class Keyboard
    {
        public static ModifierKeys Modifiers
        {
            get
            {
                System.Windows.Forms.Keys keys = System.Windows.Forms.Control.ModifierKeys;
                ModifierKeys modifiers = ModifierKeys.None;
                if ((keys & System.Windows.Forms.Keys.Alt) != 0) modifiers |= ModifierKeys.Alt;
                if ((keys & System.Windows.Forms.Keys.Control) != 0) modifiers |= ModifierKeys.Control;
                if ((keys & System.Windows.Forms.Keys.Shift) != 0) modifiers |= ModifierKeys.Shift;
                return modifiers;
            }
        }
    }
}
