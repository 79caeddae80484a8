/*
 * Typed wrapper for the 主界面 item WurenjiUI; it caches its content component and entry transition
 * by position and unregisters notifications on Dispose.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_WurenjiUI : GComponent
    {
        public const string URL = "ui://4vlrwrmqft809b";
        public UI_WurenjiCom m_com;
        public Transition t_IN;

        public static UI_WurenjiUI CreateInstance()
        {
            return (UI_WurenjiUI) UIPackage.CreateObject("主界面", "WurenjiUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is not bound, and child 1 must be built as UI_WurenjiCom for this cast to
            // succeed.
            this.m_com = (UI_WurenjiCom) base.GetChildAt(1);
            this.t_IN = base.GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
