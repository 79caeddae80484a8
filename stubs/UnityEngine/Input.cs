// Plain stand-in for UnityEngine.Input and KeyCode: no key is ever pressed (the host and the tests click through FairyGUI).
namespace UnityEngine
{
    public enum KeyCode
    {
        Return = 13, Escape = 27, Space = 32, M = 109, O = 111,
        UpArrow = 273, DownArrow = 274, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyUp(KeyCode key) => false;
    }
}
