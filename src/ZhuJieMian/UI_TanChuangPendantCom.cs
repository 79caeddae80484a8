/*
 * Typed wrapper for the 主界面 package item TanChuangPendantCom. CreateInstance builds it, and
 * FairyGUI then calls ConstructFromXML to cache the name text, the icon loader and four AllGlobal
 * buttons by child index. Dispose unregisters notifications before teardown.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_TanChuangPendantCom : GComponent
    {
        public const string URL = "ui://4vlrwrmqnsnp93";
        public GTextField m_Text_name;
        public AllGlobal.UI_Btn_Huang_2 m_btn_medal;
        public AllGlobal.UI_Btn_Huang_2 m_btn_video;
        public GLoader m_icon;
        public AllGlobal.UI_Btn_close m_btn_close;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get;

        public static UI_TanChuangPendantCom CreateInstance()
        {
            return (UI_TanChuangPendantCom) UIPackage.CreateObject("主界面", "TanChuangPendantCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 to 3 and 9 are not bound. The indexes follow layout order, so reordering
            // children in the editor breaks these casts, and the AllGlobal button types must be
            // registered with FairyGUI or their casts fail.
            this.m_Text_name = (GTextField) base.GetChildAt(4);
            this.m_btn_medal = (AllGlobal.UI_Btn_Huang_2) base.GetChildAt(5);
            this.m_btn_video = (AllGlobal.UI_Btn_Huang_2) base.GetChildAt(6);
            this.m_icon = (GLoader) base.GetChildAt(7);
            this.m_btn_close = (AllGlobal.UI_Btn_close) base.GetChildAt(8);
            this.m_btn_get = (AllGlobal.UI_Btn_Huang_6) base.GetChildAt(10);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
