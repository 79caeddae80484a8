/*
 * Typed wrapper for the 主界面 item TcGunUI: ConstructFromXML caches child 0, child 1 and two
 * transitions, and Dispose unregisters notifications.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_TcGunUI : GComponent
    {
        public const string URL = "ui://4vlrwrmqot9u7e";
        public UI_Offline_Btn_Close m_ns;
        public UI_TanChuangGunCom m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_TcGunUI CreateInstance()
        {
            return (UI_TcGunUI) UIPackage.CreateObject("主界面", "TcGunUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_ns = (UI_Offline_Btn_Close) base.GetChildAt(0);
            this.m_com = (UI_TanChuangGunCom) base.GetChildAt(1);
            // Transitions are bound by order, 0 as t_IN and 1 as t_OUT, and this class plays
            // neither of them.
            this.t_IN = base.GetTransitionAt(0);
            this.t_OUT = base.GetTransitionAt(1);
        }

        public override void Dispose()
        {
            // Unregistering comes before base.Dispose, so the object is no longer an observer once
            // it is torn down.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
