/*
 * Binds the 25 children and two transitions of the main screen to typed fields, so other code can
 * reach its buttons, bars, groups and bubbles by name. CreateInstance has the package build the
 * component. ConstructFromXML runs the base build first, because GetChildAt only works once the
 * children exist, and then maps indices 0 to 24 in display-list order. Dispose removes this object
 * from the notification center's observers and then lets FairyGUI release it.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_MainUI : GComponent
	{
		/// <summary>
		/// Resource address of this package item; nothing in this class reads it.
		/// </summary>
		public const string URL = "ui://4vlrwrmqjqzy0";

        public AllGlobal.UI_Test_Button m_btn_start;
        public AllGlobal.UI_Btn_inArmoury m_btn_inArmoury;
        public AllGlobal.UI_Btn_sign m_btn_sign;
        public AllGlobal.UI_Btn_inAchievement m_btn_inAchievement;
        public UI_Com_main_guanka m_Com_guanka;
        public AllGlobal.UI_GoldBarCom m_goldbar;
        public UI_Btn_Gun_watch m_btn_try_gun;
        public AllGlobal.UI_Btn_Set m_btn_music;
        public AllGlobal.UI_Com_tixian m_btn_tixian;
        public UI_Btn_Cunqianguan m_btn_inCunqianguai;
        public UI_Btn_medal m_btn_medal;
        public GGroup m_topUI;
        public UI_Com_hongbao_list m_Com_hongbao_list;
        public AllGlobal.UI_Btn_Redpaper m_levelredpack;
        public UI_Btn_bubbleRedPacket m_bubble_1;
        public UI_Btn_bubbleRedPacket m_bubble_2;
        public UI_Btn_bubbleRedPacket m_bubble_3;
        public GGroup m_bubbleUI;
        public AllGlobal.UI_Btn_miian_bottom_1 m_btn_addEarnings;
        public AllGlobal.UI_Btn_miian_bottom m_btn_addDamage;
        public UI_Btn_GetHongbaoMark m_Btn_GetHonbao;
        public GGroup m_buttom_ui;
        public UI_Btn_online m_btn_online;
        public AllGlobal.UI_Btn_inArmoury_1 m_btn_challenge;
        public UI_Com_main_Level m_com_level;
        public Transition t_IN;
        public Transition t_starBtn;

        public static UI_MainUI CreateInstance()
        {
            return (UI_MainUI)UIPackage.CreateObject("主界面", "MainUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            // This call must stay first: it creates the children and transitions that the lookups
            // below read, so a binding moved above it would find an empty child list.
            base.ConstructFromXML(xml);

            m_btn_start = (AllGlobal.UI_Test_Button)GetChildAt(0);
            m_btn_inArmoury = (AllGlobal.UI_Btn_inArmoury)GetChildAt(1);
            m_btn_sign = (AllGlobal.UI_Btn_sign)GetChildAt(2);
            m_btn_inAchievement = (AllGlobal.UI_Btn_inAchievement)GetChildAt(3);
            m_Com_guanka = (UI_Com_main_guanka)GetChildAt(4);
            m_goldbar = (AllGlobal.UI_GoldBarCom)GetChildAt(5);
            m_btn_try_gun = (UI_Btn_Gun_watch)GetChildAt(6);
            m_btn_music = (AllGlobal.UI_Btn_Set)GetChildAt(7);
            m_btn_tixian = (AllGlobal.UI_Com_tixian)GetChildAt(8);
            m_btn_inCunqianguai = (UI_Btn_Cunqianguan)GetChildAt(9);
            m_btn_medal = (UI_Btn_medal)GetChildAt(10);
            // The groups m_topUI, m_bubbleUI and m_buttom_ui are bound at the index right after
            // the elements before them. Adding or removing any child in the layout shifts every
            // later index and breaks these casts.
            m_topUI = (GGroup)GetChildAt(11);
            m_Com_hongbao_list = (UI_Com_hongbao_list)GetChildAt(12);
            m_levelredpack = (AllGlobal.UI_Btn_Redpaper)GetChildAt(13);
            m_bubble_1 = (UI_Btn_bubbleRedPacket)GetChildAt(14);
            m_bubble_2 = (UI_Btn_bubbleRedPacket)GetChildAt(15);
            m_bubble_3 = (UI_Btn_bubbleRedPacket)GetChildAt(16);
            m_bubbleUI = (GGroup)GetChildAt(17);
            m_btn_addEarnings = (AllGlobal.UI_Btn_miian_bottom_1)GetChildAt(18);
            m_btn_addDamage = (AllGlobal.UI_Btn_miian_bottom)GetChildAt(19);
            m_Btn_GetHonbao = (UI_Btn_GetHongbaoMark)GetChildAt(20);
            m_buttom_ui = (GGroup)GetChildAt(21);
            m_btn_online = (UI_Btn_online)GetChildAt(22);
            m_btn_challenge = (AllGlobal.UI_Btn_inArmoury_1)GetChildAt(23);
            m_com_level = (UI_Com_main_Level)GetChildAt(24);
            // Transitions are indexed separately from children: 0 and 1 are positions in the
            // component's transition list, not in its child list.
            t_IN = GetTransitionAt(0);
            t_starBtn = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
