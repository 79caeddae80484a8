/*
 * Binds a panel's two text fields, action button, close button and tips component from children 6
 * and 8 to 11, leaving 0 to 5 and 7 unbound. Binding follows the base build so that the children
 * exist; shifted indices would make the casts throw. Dispose unregisters the observer before
 * releasing.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_PingJiaCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqyy3o6t";

        public GTextField m_point;
        public GTextField m_Text_jinbi;
        public AllGlobal.UI_Btn_Huang_5 m_btn_pingjia;
        public AllGlobal.UI_Btn_close m_btn_close;
        public UI_Com_pingjia m_btn_tips;

        public static UI_PingJiaCom CreateInstance()
        {
            return (UI_PingJiaCom)UIPackage.CreateObject("主界面", "PingJiaCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_point = (GTextField)GetChildAt(6);
            m_Text_jinbi = (GTextField)GetChildAt(8);
            m_btn_pingjia = (AllGlobal.UI_Btn_Huang_5)GetChildAt(9);
            m_btn_close = (AllGlobal.UI_Btn_close)GetChildAt(10);
            m_btn_tips = (UI_Com_pingjia)GetChildAt(11);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
