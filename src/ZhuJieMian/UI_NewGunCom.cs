/*
 * Binds the children of the NewGunCom panel and its entrance transition to fields: a gold bar, two
 * graph anchor points, a loader, name and description text, three stat components and four
 * buttons. ConstructFromXML calls the base build first and then reads children by fixed index, so
 * the indices must follow the package layout. Dispose drops the notification registration, then
 * releases the component.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_NewGunCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqjqzy5";

        public AllGlobal.UI_GoldBarCom m_goldbar;
        public GGraph m_spine_point1;
        public GGraph m_spine_point2;
        public GLoader m_gun;
        public GTextField m_name;
        public GTextField m_miaoshu;
        public UI_Com_miaoshu_2 m_bar_zdl;
        public UI_Com_miaoshu_1 m_bar_atk;
        public UI_Com_miaoshu_3 m_bar_jdx;
        public AllGlobal.UI_Btn_Huang_6 m_btn_change;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get_vido;
        public UI_Bnt_canrenjujue m_btn_back;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get_medal;
        public Transition t_IN;

        public static UI_NewGunCom CreateInstance()
        {
            return (UI_NewGunCom)UIPackage.CreateObject("主界面", "NewGunCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices 0 to 2, 7, 8, 10 and 11 have no field. If the layout gains or loses a child,
            // every later index shifts and the casts below throw.
            m_goldbar = (AllGlobal.UI_GoldBarCom)GetChildAt(3);
            m_spine_point1 = (GGraph)GetChildAt(4);
            m_spine_point2 = (GGraph)GetChildAt(5);
            m_gun = (GLoader)GetChildAt(6);
            m_name = (GTextField)GetChildAt(9);
            m_miaoshu = (GTextField)GetChildAt(12);
            m_bar_zdl = (UI_Com_miaoshu_2)GetChildAt(13);
            m_bar_atk = (UI_Com_miaoshu_1)GetChildAt(14);
            m_bar_jdx = (UI_Com_miaoshu_3)GetChildAt(15);
            m_btn_change = (AllGlobal.UI_Btn_Huang_6)GetChildAt(16);
            m_btn_get_vido = (AllGlobal.UI_Btn_Huang_6)GetChildAt(17);
            m_btn_back = (UI_Bnt_canrenjujue)GetChildAt(18);
            m_btn_get_medal = (AllGlobal.UI_Btn_Huang_6)GetChildAt(19);
            t_IN = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
