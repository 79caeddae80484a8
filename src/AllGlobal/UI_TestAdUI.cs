/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
    public partial class UI_TestAdUI : GComponent
    {
        public GComponent m_nativeAd;
        public GComponent m_bannerAd;
        public GComponent m_chaping;
        public GButton m_btn_closeChaping;
        public GComponent m_pfucross;

        public const string URL = "ui://zgoaoitfp9jk0";

        public static UI_TestAdUI CreateInstance()
        {
            return (UI_TestAdUI)UIPackage.CreateObject("AllGlobal", "TestAdUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_nativeAd = (GComponent)GetChild("nativeAd");
            m_bannerAd = (GComponent)GetChild("bannerAd");
            m_chaping = (GComponent)GetChild("chaping");
            // The close button is a child of the chaping panel, not of the root.
            m_btn_closeChaping = (GButton)m_chaping.GetChild("btn_closeChaping");
            m_pfucross = (GComponent)GetChild("pfucross");
        }

        private Controller m_c1;
        /// <summary>
        /// The controller is looked up on first access and cached.
        /// </summary>
        public Controller c1 {
            get {
                if(m_c1==null)
                    m_c1 = GetController("c1");
                return m_c1;
            }
            set {
                m_c1 = value; 
            }
        }
        private Controller m_c2;
        public Controller c2 {
            get {
                if(m_c2==null)
                    m_c2 = GetController("c2");
                return m_c2;
            }
            set {
                m_c2 = value; 
            }
        }
    }
}
