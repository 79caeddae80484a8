/*
 * Caches references to a ChengJiu list row's children and its "type" controller. FairyGUI calls
 * ConstructFromXML while building the item, and each child is looked up by name after the base
 * build. A missing name leaves its field null, and a child of another kind makes the cast throw.
 * ChengJiuBinder registers the class so the package builds rows as this type.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChengJiu
{
    public partial class UI_Com_list_2 : GComponent
    {
        public GTextField m_titile;
        public GTextField m_name;
        public GImage m_img_lingqu;
        public GImage m_img_other_data;
        public GButton m_btn_wdc;
        public GButton m_btn_ylq;
        public GButton m_btn_lq;
        public GLoader m_icon;
        public GLoader m_icon_gun;
        public GLoader m_icon_pendant;
        public GTextField m_gold_num;
        public Controller c_type;

        public const string URL = "ui://glp9267tsfek1a";

        public static UI_Com_list_2 CreateInstance()
        {
            return (UI_Com_list_2)UIPackage.CreateObject("ChengJiu", "Com_list_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_titile = (GTextField)GetChild("titile");
            m_name = (GTextField)GetChild("name");
            m_img_lingqu = (GImage)GetChild("img_lingqu");
            m_img_other_data = (GImage)GetChild("img_other_data");
            m_btn_wdc = (GButton)GetChild("btn_wdc");
            m_btn_ylq = (GButton)GetChild("btn_ylq");
            m_btn_lq = (GButton)GetChild("btn_lq");
            m_icon = (GLoader)GetChild("icon");
            m_icon_gun = (GLoader)GetChild("icon_gun");
            m_icon_pendant = (GLoader)GetChild("icon_pendant");
            m_gold_num = (GTextField)GetChild("gold_num");
            // GetController also looks up by name, and the field stays null if the row has no such
            // controller.
            c_type = GetController("type");
        }
    }
}
