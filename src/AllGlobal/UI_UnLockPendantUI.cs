/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
    public partial class UI_UnLockPendantUI : GComponent
    {
        public GLoader m_Gun;
        public UI_headPortraitPendant m_headPortraitPendant;
        public GLoader m_Attribute;
        public GLoader m_GunName;
        public UI_bkbtm1 m_Btn_UnLock;
        public GGraph m_graph_black;
        public GGraph m_graph_white;

        public const string URL = "ui://zgoaoitfnvox6";

        public static UI_UnLockPendantUI CreateInstance()
        {
            return (UI_UnLockPendantUI)UIPackage.CreateObject("AllGlobal", "UnLockPendantUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // GetChild looks children up by name, so these bindings survive reordering; a renamed
            // child gives null, and a child of another type makes the cast throw.
            m_Gun = (GLoader)GetChild("Gun");
            m_headPortraitPendant = (UI_headPortraitPendant)GetChild("headPortraitPendant");
            m_Attribute = (GLoader)GetChild("Attribute");
            m_GunName = (GLoader)GetChild("GunName");
            m_Btn_UnLock = (UI_bkbtm1)GetChild("Btn_UnLock");
            m_graph_black = (GGraph)GetChild("graph_black");
            m_graph_white = (GGraph)GetChild("graph_white");
        }

        /// <summary>
        /// HP_c1 and GunName_c1 start null, and nothing in this class assigns them.
        /// </summary>
        public Controller HP_c1 = null;
        public Controller GunName_c1 = null;
        /// <summary>
        /// Cache behind c1; the first read of c1 fills it from the component's controller named
        /// "c1".
        /// </summary>
        private Controller m_c1;
        public Controller c1 {
            get {
                // GetController runs only while the cache is null, so later reads reuse the same
                // Controller; setting c1 to null makes the next read look it up again.
                if(m_c1==null)
                    m_c1 = GetController("c1");
                return m_c1;
            }
            set {
                m_c1 = value; 
            }
        }
    }
}
