/*
 * A ChengJiu button that also binds its child image "hot" by name after the base build;
 * ChengJiuBinder registers it for its URL.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChengJiu
{
    public partial class UI_bkbt : GButton
    {
        public GImage m_hot;

        public const string URL = "ui://glp9267tsfek1b";

        public static UI_bkbt CreateInstance()
        {
            return (UI_bkbt)UIPackage.CreateObject("ChengJiu", "bkbt");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_hot = (GImage)GetChild("hot");
        }
    }
}
