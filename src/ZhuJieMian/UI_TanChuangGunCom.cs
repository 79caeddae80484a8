/*
 * Binds a panel's name text, two action buttons, a loader and a close button from children 4 to 8,
 * leaving children 0 to 3 unbound. The base build must run first so that GetChildAt finds them,
 * and a reordered layout would shift the indices. Dispose unregisters the observer before
 * releasing.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_TanChuangGunCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqot9u7a";

        public GTextField m_Text_name;
        public AllGlobal.UI_Btn_Huang_2 m_btn_video;
        public AllGlobal.UI_Btn_Huang_2 m_btn_medal;
        public GLoader m_icon;
        public AllGlobal.UI_Btn_close m_btn_close;

        public static UI_TanChuangGunCom CreateInstance()
        {
            return (UI_TanChuangGunCom)UIPackage.CreateObject("主界面", "TanChuangGunCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Text_name = (GTextField)GetChildAt(4);
            m_btn_video = (AllGlobal.UI_Btn_Huang_2)GetChildAt(5);
            m_btn_medal = (AllGlobal.UI_Btn_Huang_2)GetChildAt(6);
            m_icon = (GLoader)GetChildAt(7);
            m_btn_close = (AllGlobal.UI_Btn_close)GetChildAt(8);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
