using FairyGUI;
using FairyGUI.Utils;

namespace ChengJiu
{
    public partial class UI_Com_list_1 : GComponent
    {
        public GTextField m_titile;

        public const string URL = "ui://glp9267tsfek19";

        public static UI_Com_list_1 CreateInstance()
        {
            return (UI_Com_list_1)UIPackage.CreateObject("ChengJiu", "Com_list_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_titile = (GTextField)GetChild("titile");
        }

        /// <summary>
        /// One achievement row: keeps its table row and shows its text.
        /// </summary>
        public void Init(AchievementInfoPO info)
        {
            data = info;
            m_titile.text = info.des;
        }
    }
}
