namespace SmartCastStudio.velvilix.commonutil
{
    /// <summary>
    /// Android's key codes (android.view.KeyEvent), as the phone expects them.
    /// </summary>
    public enum AndroidKeycode
    {
        AKEYCODE_UNKNOWN = 0,
        AKEYCODE_HOME = 3,
        AKEYCODE_BACK = 4,
        AKEYCODE_0 = 7,
        AKEYCODE_1 = 8,
        AKEYCODE_2 = 9,
        AKEYCODE_3 = 10,
        AKEYCODE_4 = 11,
        AKEYCODE_5 = 12,
        AKEYCODE_6 = 13,
        AKEYCODE_7 = 14,
        AKEYCODE_8 = 15,
        AKEYCODE_9 = 16,
        AKEYCODE_DPAD_UP = 19,
        AKEYCODE_DPAD_DOWN = 20,
        AKEYCODE_DPAD_LEFT = 21,
        AKEYCODE_DPAD_RIGHT = 22,
        AKEYCODE_A = 29,
        AKEYCODE_B = 30,
        AKEYCODE_C = 31,
        AKEYCODE_D = 32,
        AKEYCODE_E = 33,
        AKEYCODE_F = 34,
        AKEYCODE_G = 35,
        AKEYCODE_H = 36,
        AKEYCODE_I = 37,
        AKEYCODE_J = 38,
        AKEYCODE_K = 39,
        AKEYCODE_L = 40,
        AKEYCODE_M = 41,
        AKEYCODE_N = 42,
        AKEYCODE_O = 43,
        AKEYCODE_P = 44,
        AKEYCODE_Q = 45,
        AKEYCODE_R = 46,
        AKEYCODE_S = 47,
        AKEYCODE_T = 48,
        AKEYCODE_U = 49,
        AKEYCODE_V = 50,
        AKEYCODE_W = 51,
        AKEYCODE_X = 52,
        AKEYCODE_Y = 53,
        AKEYCODE_Z = 54,
        AKEYCODE_COMMA = 55,
        AKEYCODE_PERIOD = 56,
        AKEYCODE_TAB = 61,
        AKEYCODE_SPACE = 62,
        AKEYCODE_ENTER = 66,
        AKEYCODE_DEL = 67,
        AKEYCODE_GRAVE = 68,
        AKEYCODE_MINUS = 69,
        AKEYCODE_EQUALS = 70,
        AKEYCODE_LEFT_BRACKET = 71,
        AKEYCODE_RIGHT_BRACKET = 72,
        AKEYCODE_BACKSLASH = 73,
        AKEYCODE_SEMICOLON = 74,
        AKEYCODE_APOSTROPHE = 75,
        AKEYCODE_SLASH = 76,
        AKEYCODE_PAGE_UP = 92,
        AKEYCODE_PAGE_DOWN = 93,
        AKEYCODE_ESCAPE = 111,
        AKEYCODE_FORWARD_DEL = 112,
        AKEYCODE_MOVE_HOME = 122,
        AKEYCODE_MOVE_END = 123,
        AKEYCODE_APP_SWITCH = 187,
    }

    /// <summary>
    /// Android's meta state flags (android.view.KeyEvent.META_*).
    /// </summary>
    [System.Flags]
    public enum AndroidMetastate
    {
        AMETA_NONE = 0,
        AMETA_SHIFT_ON = 0x01,
        AMETA_ALT_ON = 0x02,
        AMETA_CTRL_ON = 0x1000,
        AMETA_CAPS_LOCK_ON = 0x100000,
    }
}
