/*
 * Typed wrapper for the 主界面 item WurenjiCom; it caches one button by child index and unregisters
 * notifications on Dispose.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_WurenjiCom : GComponent
    {
        public const string URL = "ui://4vlrwrmqft809c";
        public AllGlobal.UI_Btn_Huang_7 m_btn_tiyan;

        public static UI_WurenjiCom CreateInstance()
        {
            return (UI_WurenjiCom) UIPackage.CreateObject("主界面", "WurenjiCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 to 2 are left unbound, and this cast throws unless
            // AllGlobal.UI_Btn_Huang_7 is registered before the item is built.
            this.m_btn_tiyan = (AllGlobal.UI_Btn_Huang_7) base.GetChildAt(3);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
