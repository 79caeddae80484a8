/*
 * Typed wrapper for the 主界面 item meiriUI; it caches a UI_DayCom child and the entry transition by
 * position and unregisters notifications on Dispose.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_meiriUI : GComponent
    {
        public const string URL = "ui://4vlrwrmqft8097";
        public UI_DayCom m_com;
        public Transition t_IN;

        public static UI_meiriUI CreateInstance()
        {
            return (UI_meiriUI) UIPackage.CreateObject("主界面", "meiriUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is not bound, and child 1 must be built as UI_DayCom for this cast to
            // succeed.
            this.m_com = (UI_DayCom) base.GetChildAt(1);
            this.t_IN = base.GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
