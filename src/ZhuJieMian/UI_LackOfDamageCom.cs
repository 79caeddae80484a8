/*
 * Binds the children of a FairyGUI panel to typed fields: three reward-style buttons, a close
 * button, a text field, a tips component and a graph. CreateInstance builds the panel from the
 * package. ConstructFromXML fills the fields by child index once the base class has built the
 * children. Dispose unregisters from the notification center and then releases the panel.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_LackOfDamageCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqsc0539x";

        public AllGlobal.UI_Btn_Huang_6 m_btn_video;
        public AllGlobal.UI_Btn_Huang_6 m_btn_medal;
        public AllGlobal.UI_Btn_Huang_6 m_btn_gold;
        public AllGlobal.UI_Btn_close m_btn_close;
        public GTextField m_desc;
        public UI_Com_pingjia m_btn_tips;
        public GGraph m_spine_point;

        public static UI_LackOfDamageCom CreateInstance()
        {
            return (UI_LackOfDamageCom)UIPackage.CreateObject("主界面", "LackOfDamageCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0, 1 and 7 have no field; each index must match the layout order, or the
            // cast throws.
            m_btn_video = (AllGlobal.UI_Btn_Huang_6)GetChildAt(2);
            m_btn_medal = (AllGlobal.UI_Btn_Huang_6)GetChildAt(3);
            m_btn_gold = (AllGlobal.UI_Btn_Huang_6)GetChildAt(4);
            m_btn_close = (AllGlobal.UI_Btn_close)GetChildAt(5);
            m_desc = (GTextField)GetChildAt(6);
            m_btn_tips = (UI_Com_pingjia)GetChildAt(8);
            m_spine_point = (GGraph)GetChildAt(9);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
