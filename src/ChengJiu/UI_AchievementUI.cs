/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChengJiu
{
    public partial class UI_AchievementUI : GComponent
    {
        public GButton m_btn_back;
        public GList m_list;
        public GList m_list2;
        public UI_bkbt m_btn_c;
        public UI_bkbt m_btn_s;

        public const string URL = "ui://glp9267tsfek18";

        public static UI_AchievementUI CreateInstance()
        {
            return (UI_AchievementUI)UIPackage.CreateObject("ChengJiu", "AchievementUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are bound by name; a missing child leaves its field null, and a child of
            // another type makes the cast throw.
            m_btn_back = (GButton)GetChild("btn_back");
            m_list = (GList)GetChild("list");
            m_list2 = (GList)GetChild("list2");
            m_btn_c = (UI_bkbt)GetChild("btn_c");
            m_btn_s = (UI_bkbt)GetChild("btn_s");
        }

        /// <summary>
        /// Cache for the "c_toggle" controller; FUIWindow_AchievementUIVO sets its selectedIndex to
        /// choose the window's page.
        /// </summary>
        private Controller m_c_toggle;
        public Controller c_toggle {
            get {
                // The lookup runs only on the first read, or after the setter has stored null; any
                // other value given to the setter replaces the cached controller.
                if(m_c_toggle==null)
                    m_c_toggle = GetController("c_toggle");
                return m_c_toggle;
            }
            set {
                m_c_toggle = value; 
            }
        }
    }
}
