// Stand-in for FairyGUI's GRoot, UIConfig and Stage: the root of every shown component, sized to the design resolution; sound switches are kept.
using UnityEngine;

namespace FairyGUI
{
    public class GRoot : GComponent
    {
        public enum ScreenMatchMode { MatchWidthOrHeight, MatchWidth, MatchHeight }

        static GRoot _inst;
        /// <summary>The root; a new, empty one after PlayerLoop.Reset has destroyed the world.</summary>
        public static GRoot inst
        {
            get
            {
                if (Updater.Ensure() || _inst == null)
                    _inst = new GRoot();
                return _inst;
            }
        }

        public bool soundEnabled = true;

        GRoot()
        {
            name = "GRoot";
            SetSize(Screen.width, Screen.height);
        }

        /// <summary>Sets the design resolution: the root takes the design size that the screen's aspect gives.</summary>
        public void SetContentScaleFactor(int designResolutionX, int designResolutionY, ScreenMatchMode screenMatchMode = ScreenMatchMode.MatchWidthOrHeight)
        {
            float sx = (float)Screen.width / designResolutionX, sy = (float)Screen.height / designResolutionY;
            float scale = screenMatchMode == ScreenMatchMode.MatchWidth ? sx : screenMatchMode == ScreenMatchMode.MatchHeight ? sy : System.Math.Min(sx, sy);
            if (scale <= 0)
                scale = 1;
            SetSize(Mathf.Round(Screen.width / scale), Mathf.Round(Screen.height / scale));
        }

        public void EnableSound() { soundEnabled = true; }
        public void DisableSound() { soundEnabled = false; }
    }

    public class Stage
    {
        /// <summary>No touch reaches the UI unless the host sets this.</summary>
        public static bool isTouchOnUI;
    }

    public static class UIConfig
    {
        public static string defaultFont = "";
    }
}
