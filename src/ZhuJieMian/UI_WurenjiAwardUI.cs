/*
 * Typed wrapper for the 主界面 item WurenjiAwardUI; it caches its content component and entry
 * transition by position and unregisters notifications on Dispose.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_WurenjiAwardUI : GComponent
    {
        public const string URL = "ui://4vlrwrmqda183a5";
        public UI_WurenjiAwardCom m_com;
        public Transition t_IN;

        public static UI_WurenjiAwardUI CreateInstance()
        {
            return (UI_WurenjiAwardUI) UIPackage.CreateObject("主界面", "WurenjiAwardUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is not bound, and child 1 must be built as UI_WurenjiAwardCom; only one
            // transition exists here, at index 0.
            this.m_com = (UI_WurenjiAwardCom) base.GetChildAt(1);
            this.t_IN = base.GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
