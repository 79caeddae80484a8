/*
 * Typed wrapper for the 主界面 item UnLockPendantUI: ConstructFromXML caches a UI_Offline_Btn_Close,
 * the UI_TanChuangPendantCom panel and two transitions by position, and Dispose unregisters
 * notifications.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_UnLockPendantUI : GComponent
    {
        public const string URL = "ui://4vlrwrmqfzhw8n";
        public UI_Offline_Btn_Close m_ns;
        public UI_TanChuangPendantCom m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_UnLockPendantUI CreateInstance()
        {
            return (UI_UnLockPendantUI) UIPackage.CreateObject("主界面", "UnLockPendantUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_ns = (UI_Offline_Btn_Close) base.GetChildAt(0);
            // Callers reach the panel's name text, icon and buttons through this field, for
            // example m_com.m_btn_get.
            this.m_com = (UI_TanChuangPendantCom) base.GetChildAt(1);
            // Index 0 is bound as t_IN and index 1 as t_OUT; swapping them in the editor swaps
            // their roles.
            this.t_IN = base.GetTransitionAt(0);
            this.t_OUT = base.GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
