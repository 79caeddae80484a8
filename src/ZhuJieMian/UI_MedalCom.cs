/*
 * Binds a medal panel's progress bar, progress text, list, claim button and description from
 * children 5 to 9, leaving the first five children unbound. Binding happens after the base class
 * builds the children, and Dispose unregisters the observer before the base release.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_MedalCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqhzsa3ay";

        public UI_ProgressBar_lv m_pro_bar;
        public GTextField m_prodes;
        public GList m_list;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get;
        public GTextField m_desc;

        public static UI_MedalCom CreateInstance()
        {
            return (UI_MedalCom)UIPackage.CreateObject("主界面", "MedalCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_pro_bar = (UI_ProgressBar_lv)GetChildAt(5);
            m_prodes = (GTextField)GetChildAt(6);
            m_list = (GList)GetChildAt(7);
            m_btn_get = (AllGlobal.UI_Btn_Huang_6)GetChildAt(8);
            m_desc = (GTextField)GetChildAt(9);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
