using FairyGUI;

namespace QiangXieKu
{
    /// <summary>
    /// Binding for ArmouryMainCom. Its fields are filled only in ConstructFromXML, so they stay
    /// null until the package object has been built.
    /// </summary>
    public class UI_ArmouryMainCom : GComponent
    {
        /// <summary>
        /// Must equal this item's URL in the package. BindAll maps it to this class, and without
        /// that mapping the cast in CreateInstance fails.
        /// </summary>
        public const string URL = "ui://4kdmt77ojqzy1";

        public Controller c_tapType;
        public AllGlobal.UI_Btn_Home m_btn_back;
        public AllGlobal.UI_GoldBarCom m_goldbar;
        public GList m_gun_list;
        public UI_com_gun_name m_name;
        public GTextField m_Text_jindu;
        public AllGlobal.UI_Btn_Left m_btn_left;
        public AllGlobal.UI_Btn_Right m_btn_right;
        public GList m_gun_xz_list;
        public GList m_gun_color_list;
        public GTextField m_have_des;
        public GGroup m_com_des;
        public UI_Com_miaoshu_1 m_bar_atk;
        public UI_Com_miaoshu_2 m_bar_zdl;
        public UI_Com_miaoshu_3 m_bar_jdx;
        public GGroup m_com_attr;
        public AllGlobal.UI_Btn_Hui_2 m_btn_Lock;
        public AllGlobal.UI_Btn_Huang_6 m_btn_unLock;
        public AllGlobal.UI_Btn_Huang_7 m_Btn_try;
        public AllGlobal.UI_Btn_Huang_7 m_Btn_try_medal;
        public AllGlobal.UI_Btn_Huang_6 m_btn_change;
        public AllGlobal.UI_Btn_Huang_6 m_btn_use;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get_vido;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get_medal;
        public GGroup m_com_btn;
        public UI_ProgressBar2 m_kill_bar;
        public GTextField m_kill_des;
        public GGroup m_com_kill;
        public GGroup m_com_gun;
        public UI_com_gun_name m_name_guazhui;
        public GList m_sp_list;
        public GList m_gun_guazhui_list;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get_vido_guazhui;
        public AllGlobal.UI_Btn_Huang_6 m_btn_get_medal_guazhui;
        public AllGlobal.UI_Btn_Huang_6 m_btn_use_gauzhui;
        public AllGlobal.UI_Btn_Huang_6 m_btn_guzhui_syz;
        public GImage m_unlock_guazhui_desc_bg;
        public GTextField m_unlockgz_desc;
        public GLoader m_guazhui_bigicon;
        public GGroup m_com_guazhui;
        public GList m_uav_gun_list;
        public UI_com_gun_name m_uva_name;
        public AllGlobal.UI_Btn_Left m_uav_btn_left;
        public AllGlobal.UI_Btn_Right m_uav_btn_right;
        public GList m_uav_xz_list;
        public GList m_uav_color_list;
        public UI_Com_hl m_hl_com;
        public UI_com_dl m_dl_com;
        public UI_com_ss m_ss_com;
        public GImage m_uav_n111;
        public GTextField m_uav_have_des;
        public GGroup m_uav_com_des;
        public UI_Com_miaoshu_1 m_uav_bar_atk;
        public UI_Com_miaoshu_2 m_uav_bar_zdl;
        public UI_Com_miaoshu_3 m_uav_bar_jdx;
        public GGroup m_uav_com_attr;
        public AllGlobal.UI_Btn_Hui_2 m_uav_btn_Lock;
        public AllGlobal.UI_Btn_Huang_6 m_uav_btn_unLock;
        public AllGlobal.UI_Btn_Huang_7 m_uav_Btn_try;
        public AllGlobal.UI_Btn_Huang_6 m_uav_btn_change;
        public AllGlobal.UI_Btn_Huang_6 m_uav_btn_use;
        public AllGlobal.UI_Btn_Huang_6 m_uav_btn_get_vido;
        public AllGlobal.UI_Btn_Huang_6 m_uav_btn_get_medal;
        public GGroup m_uav_com_btn;
        public GImage m_uav_n125;
        public UI_ProgressBar2 m_uav_kill_bar;
        public GTextField m_uav_kill_des;
        public GGroup m_uav_com_kill;
        public GGroup m_com_uav;
        public UI_Button1 m_btn_gun;
        public UI_Button3 m_btn_uav;
        public UI_Button2 m_btn_decorate;
        public Transition t_IN;
        public static UI_ArmouryMainCom CreateInstance()
        {
            // The cast holds only after BindAll has registered this type. Otherwise CreateObject
            // builds a plain GComponent and the cast throws InvalidCastException.
            return (UI_ArmouryMainCom)UIPackage.CreateObject("枪械库", "ArmouryMainCom");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call must come first because it creates the children and controllers that
            // the lookups below read.
            base.ConstructFromXML(xml);

            c_tapType = GetControllerAt(0);
            // Indices follow the child order in the package layout. The skipped ones (0–2, 5, 13,
            // 29, 34) are children with no field. Reordering children in the editor breaks these
            // casts or binds the wrong object.
            m_btn_back = (AllGlobal.UI_Btn_Home)GetChildAt(3);
            m_goldbar = (AllGlobal.UI_GoldBarCom)GetChildAt(4);
            m_gun_list = (GList)GetChildAt(6);
            m_name = (UI_com_gun_name)GetChildAt(7);
            m_Text_jindu = (GTextField)GetChildAt(8);
            m_btn_left = (AllGlobal.UI_Btn_Left)GetChildAt(9);
            m_btn_right = (AllGlobal.UI_Btn_Right)GetChildAt(10);
            m_gun_xz_list = (GList)GetChildAt(11);
            m_gun_color_list = (GList)GetChildAt(12);
            m_have_des = (GTextField)GetChildAt(14);
            m_com_des = (GGroup)GetChildAt(15);
            m_bar_atk = (UI_Com_miaoshu_1)GetChildAt(16);
            m_bar_zdl = (UI_Com_miaoshu_2)GetChildAt(17);
            m_bar_jdx = (UI_Com_miaoshu_3)GetChildAt(18);
            m_com_attr = (GGroup)GetChildAt(19);
            m_btn_Lock = (AllGlobal.UI_Btn_Hui_2)GetChildAt(20);
            m_btn_unLock = (AllGlobal.UI_Btn_Huang_6)GetChildAt(21);
            m_Btn_try = (AllGlobal.UI_Btn_Huang_7)GetChildAt(22);
            m_Btn_try_medal = (AllGlobal.UI_Btn_Huang_7)GetChildAt(23);
            m_btn_change = (AllGlobal.UI_Btn_Huang_6)GetChildAt(24);
            m_btn_use = (AllGlobal.UI_Btn_Huang_6)GetChildAt(25);
            m_btn_get_vido = (AllGlobal.UI_Btn_Huang_6)GetChildAt(26);
            m_btn_get_medal = (AllGlobal.UI_Btn_Huang_6)GetChildAt(27);
            m_com_btn = (GGroup)GetChildAt(28);
            m_kill_bar = (UI_ProgressBar2)GetChildAt(30);
            m_kill_des = (GTextField)GetChildAt(31);
            m_com_kill = (GGroup)GetChildAt(32);
            m_com_gun = (GGroup)GetChildAt(33);
            m_name_guazhui = (UI_com_gun_name)GetChildAt(35);
            m_sp_list = (GList)GetChildAt(36);
            m_gun_guazhui_list = (GList)GetChildAt(37);
            m_btn_get_vido_guazhui = (AllGlobal.UI_Btn_Huang_6)GetChildAt(38);
            m_btn_get_medal_guazhui = (AllGlobal.UI_Btn_Huang_6)GetChildAt(39);
            m_btn_use_gauzhui = (AllGlobal.UI_Btn_Huang_6)GetChildAt(40);
            m_btn_guzhui_syz = (AllGlobal.UI_Btn_Huang_6)GetChildAt(41);
            m_unlock_guazhui_desc_bg = (GImage)GetChildAt(42);
            m_unlockgz_desc = (GTextField)GetChildAt(43);
            m_guazhui_bigicon = (GLoader)GetChildAt(44);
            m_com_guazhui = (GGroup)GetChildAt(45);
            // Children 46 to 74 repeat the gun-tab fields under m_uav_ names. Each index still has
            // to match its own child, so the two sets cannot share offsets.
            m_uav_gun_list = (GList)GetChildAt(46);
            m_uva_name = (UI_com_gun_name)GetChildAt(47);
            m_uav_btn_left = (AllGlobal.UI_Btn_Left)GetChildAt(48);
            m_uav_btn_right = (AllGlobal.UI_Btn_Right)GetChildAt(49);
            m_uav_xz_list = (GList)GetChildAt(50);
            m_uav_color_list = (GList)GetChildAt(51);
            m_hl_com = (UI_Com_hl)GetChildAt(52);
            m_dl_com = (UI_com_dl)GetChildAt(53);
            m_ss_com = (UI_com_ss)GetChildAt(54);
            m_uav_n111 = (GImage)GetChildAt(55);
            m_uav_have_des = (GTextField)GetChildAt(56);
            m_uav_com_des = (GGroup)GetChildAt(57);
            m_uav_bar_atk = (UI_Com_miaoshu_1)GetChildAt(58);
            m_uav_bar_zdl = (UI_Com_miaoshu_2)GetChildAt(59);
            m_uav_bar_jdx = (UI_Com_miaoshu_3)GetChildAt(60);
            m_uav_com_attr = (GGroup)GetChildAt(61);
            m_uav_btn_Lock = (AllGlobal.UI_Btn_Hui_2)GetChildAt(62);
            m_uav_btn_unLock = (AllGlobal.UI_Btn_Huang_6)GetChildAt(63);
            m_uav_Btn_try = (AllGlobal.UI_Btn_Huang_7)GetChildAt(64);
            m_uav_btn_change = (AllGlobal.UI_Btn_Huang_6)GetChildAt(65);
            m_uav_btn_use = (AllGlobal.UI_Btn_Huang_6)GetChildAt(66);
            m_uav_btn_get_vido = (AllGlobal.UI_Btn_Huang_6)GetChildAt(67);
            m_uav_btn_get_medal = (AllGlobal.UI_Btn_Huang_6)GetChildAt(68);
            m_uav_com_btn = (GGroup)GetChildAt(69);
            m_uav_n125 = (GImage)GetChildAt(70);
            m_uav_kill_bar = (UI_ProgressBar2)GetChildAt(71);
            m_uav_kill_des = (GTextField)GetChildAt(72);
            m_uav_com_kill = (GGroup)GetChildAt(73);
            m_com_uav = (GGroup)GetChildAt(74);
            m_btn_gun = (UI_Button1)GetChildAt(75);
            m_btn_uav = (UI_Button3)GetChildAt(76);
            m_btn_decorate = (UI_Button2)GetChildAt(77);
            // This is the component's first transition. A transition placed ahead of it would
            // shift t_IN to a different one.
            t_IN = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            // Observers are removed before base.Dispose so that no notification reaches this
            // object while it is being torn down.
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
