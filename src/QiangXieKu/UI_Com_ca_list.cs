/*
 * Creates the Com_ca_list item of package 枪械库, binds its image at child 1, and removes this item's
 * NotificationCenter entries when disposed.
 */
using FairyGUI;

namespace QiangXieKu
{
    public class UI_Com_ca_list : GComponent
    {
        public const string URL = "ui://4kdmt77ohhq12n";

        public GImage m_selected;
        public static UI_Com_ca_list CreateInstance()
        {
            return (UI_Com_ca_list)UIPackage.CreateObject("枪械库", "Com_ca_list");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Only child 1 is bound. Child 0 has no field.
            m_selected = (GImage)GetChildAt(1);
        }

        public override void Dispose()
        {
            // Every name is cleared, since RemoveObserver without a name walks every list.
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
