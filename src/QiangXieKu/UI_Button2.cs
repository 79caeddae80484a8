/*
 * Binds the Button2 item of package 枪械库 with its first controller and child 4 as an image;
 * children 0 to 3 stay unbound.
 */
using FairyGUI;

namespace QiangXieKu
{
    public class UI_Button2 : GButton
    {
        public const string URL = "ui://4kdmt77ovqsi3q";

        public Controller c_button;
        public GImage m_hot;
        public static UI_Button2 CreateInstance()
        {
            return (UI_Button2)UIPackage.CreateObject("枪械库", "Button2");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_hot = (GImage)GetChildAt(4);
        }

        public override void Dispose()
        {
            // Runs before base.Dispose and clears every name, so no notification reaches this
            // button after disposal.
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
