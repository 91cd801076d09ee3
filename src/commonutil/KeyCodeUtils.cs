/*
 * Translates a WinForms key event into an Android key code plus a meta-state bit mask, the two
 * parts that describe a key press on the Android side. convertKeyCode maps only the physical key
 * and ignores Shift, Ctrl and Caps Lock, so upper or lower case and shortcuts come from
 * convertMetastate, which turns the held modifiers and the live Caps Lock state into flags. The
 * two methods share no state and can be called in either order for the same event. Keys with no
 * mapping yield AKEYCODE_UNKNOWN.
 */
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.commonutil
{
    /// <summary>
    /// Stateless helper: both methods are static and read only the event passed in, plus the
    /// current Caps Lock state in convertMetastate.
    /// </summary>
    internal class KeyCodeUtils
    {
        /// <summary>
        /// Runs two lookups. Editing and navigation keys are matched first, whatever modifiers are
        /// held, and character keys are matched only when Alt is up. KeyCode strips the modifier
        /// bits, so Shift+A and A both reach the Keys.A case.
        /// </summary>
        public static AndroidKeycode convertKeyCode(KeyEventArgs keys)
        {
            // Starts as UNKNOWN so the test after the first switch can tell whether that switch
            // matched. Any key that no case names, such as F1, a numpad digit or Shift pressed
            // alone, stays UNKNOWN to the end.
            AndroidKeycode androidKeycode = AndroidKeycode.AKEYCODE_UNKNOWN;
            switch (keys.KeyCode)
            {
                // Keys.Return and Keys.Enter are the same value, so the main Enter key lands here.
                case Keys.Return:
                    androidKeycode = AndroidKeycode.AKEYCODE_ENTER;
                    break;
                case Keys.Escape:
                    androidKeycode = AndroidKeycode.AKEYCODE_ESCAPE;
                    break;
                // Backspace maps to Android's DEL, which deletes backwards; the Delete key needs
                // FORWARD_DEL to remove the character after the cursor.
                case Keys.Back:
                    androidKeycode = AndroidKeycode.AKEYCODE_DEL;
                    break;
                case Keys.Delete:
                    androidKeycode = AndroidKeycode.AKEYCODE_FORWARD_DEL;
                    break;
                case Keys.Tab:
                    androidKeycode = AndroidKeycode.AKEYCODE_TAB;
                    break;
                // MOVE_HOME and MOVE_END move the text cursor, whereas Android's plain HOME code
                // is the system Home button.
                case Keys.Home:
                    androidKeycode = AndroidKeycode.AKEYCODE_MOVE_HOME;
                    break;
                case Keys.End:
                    androidKeycode = AndroidKeycode.AKEYCODE_MOVE_END;
                    break;
                case Keys.PageUp:
                    androidKeycode = AndroidKeycode.AKEYCODE_PAGE_UP;
                    break;
                case Keys.PageDown:
                    androidKeycode = AndroidKeycode.AKEYCODE_PAGE_DOWN;
                    break;
                // Arrow keys map to the D-pad codes, which Android uses both for cursor movement
                // in text and for moving focus.
                case Keys.Left:
                    androidKeycode = AndroidKeycode.AKEYCODE_DPAD_LEFT;
                    break;
                case Keys.Right:
                    androidKeycode = AndroidKeycode.AKEYCODE_DPAD_RIGHT;
                    break;
                case Keys.Up:
                    androidKeycode = AndroidKeycode.AKEYCODE_DPAD_UP;
                    break;
                case Keys.Down:
                    androidKeycode = AndroidKeycode.AKEYCODE_DPAD_DOWN;
                    break;
            }
            // This early return keeps these keys working with any modifier. For example, Alt+Left
            // gives DPAD_LEFT, and Shift+End gives MOVE_END, with the shift flag coming from
            // convertMetastate.
            if (androidKeycode != AndroidKeycode.AKEYCODE_UNKNOWN)
            {
                return androidKeycode;
            }

            // With Alt held, no character key is translated. Alt+A leaves here as UNKNOWN, even
            // though plain A maps to AKEYCODE_A.
            if (keys.Alt)
            {
                return androidKeycode;
            }
            switch (keys.KeyCode)
            {
                // Each letter maps to one code regardless of case. Shift+A and Caps Lock+A both
                // give AKEYCODE_A, and only the meta state tells upper from lower case. Ctrl+C
                // likewise gives AKEYCODE_C, with the CTRL flag marking it as a shortcut.
                case Keys.A:
                    androidKeycode = AndroidKeycode.AKEYCODE_A;
                    break;
                case Keys.B:
                    androidKeycode = AndroidKeycode.AKEYCODE_B;
                    break;
                case Keys.C:
                    androidKeycode = AndroidKeycode.AKEYCODE_C;
                    break;
                case Keys.D:
                    androidKeycode = AndroidKeycode.AKEYCODE_D;
                    break;
                case Keys.E:
                    androidKeycode = AndroidKeycode.AKEYCODE_E;
                    break;
                case Keys.F:
                    androidKeycode = AndroidKeycode.AKEYCODE_F;
                    break;
                case Keys.G:
                    androidKeycode = AndroidKeycode.AKEYCODE_G;
                    break;
                case Keys.H:
                    androidKeycode = AndroidKeycode.AKEYCODE_H;
                    break;
                case Keys.I:
                    androidKeycode = AndroidKeycode.AKEYCODE_I;
                    break;
                case Keys.J:
                    androidKeycode = AndroidKeycode.AKEYCODE_J;
                    break;
                case Keys.K:
                    androidKeycode = AndroidKeycode.AKEYCODE_K;
                    break;
                case Keys.L:
                    androidKeycode = AndroidKeycode.AKEYCODE_L;
                    break;
                case Keys.M:
                    androidKeycode = AndroidKeycode.AKEYCODE_M;
                    break;
                case Keys.N:
                    androidKeycode = AndroidKeycode.AKEYCODE_N;
                    break;
                case Keys.O:
                    androidKeycode = AndroidKeycode.AKEYCODE_O;
                    break;
                case Keys.P:
                    androidKeycode = AndroidKeycode.AKEYCODE_P;
                    break;
                case Keys.Q:
                    androidKeycode = AndroidKeycode.AKEYCODE_Q;
                    break;
                case Keys.R:
                    androidKeycode = AndroidKeycode.AKEYCODE_R;
                    break;
                case Keys.S:
                    androidKeycode = AndroidKeycode.AKEYCODE_S;
                    break;
                case Keys.T:
                    androidKeycode = AndroidKeycode.AKEYCODE_T;
                    break;
                case Keys.U:
                    androidKeycode = AndroidKeycode.AKEYCODE_U;
                    break;
                case Keys.V:
                    androidKeycode = AndroidKeycode.AKEYCODE_V;
                    break;
                case Keys.W:
                    androidKeycode = AndroidKeycode.AKEYCODE_W;
                    break;
                case Keys.X:
                    androidKeycode = AndroidKeycode.AKEYCODE_X;
                    break;
                case Keys.Y:
                    androidKeycode = AndroidKeycode.AKEYCODE_Y;
                    break;
                case Keys.Z:
                    androidKeycode = AndroidKeycode.AKEYCODE_Z;
                    break;
                // Only the top-row digits D0 to D9 are mapped. NumPad0 to NumPad9 are different
                // Keys values and return UNKNOWN.
                case Keys.D0:
                    androidKeycode = AndroidKeycode.AKEYCODE_0;
                    break;
                case Keys.D1:
                    androidKeycode = AndroidKeycode.AKEYCODE_1;
                    break;
                case Keys.D2:
                    androidKeycode = AndroidKeycode.AKEYCODE_2;
                    break;
                case Keys.D3:
                    androidKeycode = AndroidKeycode.AKEYCODE_3;
                    break;
                case Keys.D4:
                    androidKeycode = AndroidKeycode.AKEYCODE_4;
                    break;
                case Keys.D5:
                    androidKeycode = AndroidKeycode.AKEYCODE_5;
                    break;
                case Keys.D6:
                    androidKeycode = AndroidKeycode.AKEYCODE_6;
                    break;
                case Keys.D7:
                    androidKeycode = AndroidKeycode.AKEYCODE_7;
                    break;
                case Keys.D8:
                    androidKeycode = AndroidKeycode.AKEYCODE_8;
                    break;
                case Keys.D9:
                    androidKeycode = AndroidKeycode.AKEYCODE_9;
                    break;
                case Keys.Space:
                    androidKeycode = AndroidKeycode.AKEYCODE_SPACE;
                    break;
                // The Oem cases name physical keys on a US layout, and each maps to the unshifted
                // character printed on that key. Shift+OemQuestion still sends SLASH, and the
                // shifted character is left to the shift flag.
                case Keys.OemMinus:
                    androidKeycode = AndroidKeycode.AKEYCODE_MINUS;
                    break;
                case Keys.Oemplus:
                    androidKeycode = AndroidKeycode.AKEYCODE_EQUALS;
                    break;
                case Keys.OemOpenBrackets:
                    androidKeycode = AndroidKeycode.AKEYCODE_LEFT_BRACKET;
                    break;
                case Keys.OemCloseBrackets:
                    androidKeycode = AndroidKeycode.AKEYCODE_RIGHT_BRACKET;
                    break;
                case Keys.OemPipe:
                    androidKeycode = AndroidKeycode.AKEYCODE_BACKSLASH;
                    break;
                case Keys.OemSemicolon:
                    androidKeycode = AndroidKeycode.AKEYCODE_SEMICOLON;
                    break;
                case Keys.OemQuotes:
                    androidKeycode = AndroidKeycode.AKEYCODE_APOSTROPHE;
                    break;
                case Keys.Oemcomma:
                    androidKeycode = AndroidKeycode.AKEYCODE_COMMA;
                    break;
                case Keys.OemPeriod:
                    androidKeycode = AndroidKeycode.AKEYCODE_PERIOD;
                    break;
                case Keys.OemQuestion:
                    androidKeycode = AndroidKeycode.AKEYCODE_SLASH;
                    break;
                case Keys.Oemtilde:
                    androidKeycode = AndroidKeycode.AKEYCODE_GRAVE;
                    break;
            }
            // If no case matched, this returns the UNKNOWN value set at the start.
            return androidKeycode;
        }

        /// <summary>
        /// Builds the meta state by OR-ing one flag per active modifier into AMETA_NONE, so flags
        /// combine. Ctrl+Shift gives SHIFT_ON | CTRL_ON, and no modifier gives AMETA_NONE. Only
        /// Shift, Caps Lock, Ctrl and Alt are reported, not the Windows key.
        /// </summary>
        public static AndroidMetastate convertMetastate(KeyEventArgs keys)
        {
            AndroidMetastate metastate = AndroidMetastate.AMETA_NONE;
            // Caps Lock has its own bit, so the phone capitalises letters only and Shift with Caps
            // Lock on gives lower case. The lock state is read from the keyboard at call time, not
            // from the event.
            if (keys.Shift)
            {
                metastate |= AndroidMetastate.AMETA_SHIFT_ON;
            }

            if (Control.IsKeyLocked(Keys.CapsLock))
            {
                metastate |= AndroidMetastate.AMETA_CAPS_LOCK_ON;
            }

            if (keys.Control)
            {
                metastate |= AndroidMetastate.AMETA_CTRL_ON;
            }

            // Alt is reported here even though convertKeyCode returns UNKNOWN for Alt with a
            // character key. As a result, the ALT flag only travels with navigation and editing
            // keys.
            if (keys.Alt)
            {
                metastate |= AndroidMetastate.AMETA_ALT_ON;
            }

            return metastate;
        }
    }
}
