/*
 * Binds an online panel's description, list, tips text, close button and two action buttons from
 * children 2 to 8, skipping 0, 1 and 6. The base class must build the children first, and any
 * change to the layout order invalidates these indices and casts. Dispose unregisters the observer
 * before releasing.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_OnlineCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqm1gn6g";

        public GTextField m_desc;
        public GList m_list;
        public GTextField m_tips;
        public AllGlobal.UI_Btn_close m_btn_close;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get;
        public AllGlobal.UI_Btn_Huang_5 m_btn_wait;

        public static UI_OnlineCom CreateInstance()
        {
            return (UI_OnlineCom)UIPackage.CreateObject("主界面", "OnlineCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_desc = (GTextField)GetChildAt(2);
            m_list = (GList)GetChildAt(3);
            m_tips = (GTextField)GetChildAt(4);
            m_btn_close = (AllGlobal.UI_Btn_close)GetChildAt(5);
            m_btn_get = (AllGlobal.UI_Btn_Huang_6)GetChildAt(7);
            m_btn_wait = (AllGlobal.UI_Btn_Huang_5)GetChildAt(8);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
