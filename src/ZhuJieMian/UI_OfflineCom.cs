/*
 * Binds an offline panel's two graph anchor points, description, gold component, two double-reward
 * buttons and close button. ConstructFromXML first lets the base class build the children and then
 * reads them by index, skipping 1 to 4 and 6. The stored indices stay valid only while the layout
 * order is unchanged. Dispose removes the notification observer before releasing.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_OfflineCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqwmrbh";

        public GGraph m_gold_point;
        public GGraph m_spine_point;
        public GTextField m_desc;
        public UI_Com_gold_lixian m_awardGold;
        public AllGlobal.UI_Btn_Huang_4 m_btn_double;
        public AllGlobal.UI_Btn_Huang_4 m_btn_double_medal;
        public AllGlobal.UI_Btn_close m_btn_close;

        public static UI_OfflineCom CreateInstance()
        {
            return (UI_OfflineCom)UIPackage.CreateObject("主界面", "OfflineCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_gold_point = (GGraph)GetChildAt(0);
            m_spine_point = (GGraph)GetChildAt(5);
            m_desc = (GTextField)GetChildAt(7);
            m_awardGold = (UI_Com_gold_lixian)GetChildAt(8);
            m_btn_double = (AllGlobal.UI_Btn_Huang_4)GetChildAt(9);
            m_btn_double_medal = (AllGlobal.UI_Btn_Huang_4)GetChildAt(10);
            m_btn_close = (AllGlobal.UI_Btn_close)GetChildAt(11);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
