/*
 * Typed wrapper for the 主界面 item WurenjiAwardCom; it caches a single button by child index and
 * unregisters notifications on Dispose.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_WurenjiAwardCom : GComponent
    {
        public const string URL = "ui://4vlrwrmqda183a4";
        public AllGlobal.UI_Btn_Huang_7 m_btn_tiyan;

        public static UI_WurenjiAwardCom CreateInstance()
        {
            return (UI_WurenjiAwardCom) UIPackage.CreateObject("主界面", "WurenjiAwardCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Only child 3 is bound, and the cast needs AllGlobal.UI_Btn_Huang_7 registered with
            // FairyGUI before this item is built.
            this.m_btn_tiyan = (AllGlobal.UI_Btn_Huang_7) base.GetChildAt(3);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
