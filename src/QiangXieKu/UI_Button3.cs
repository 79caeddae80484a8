/*
 * Same binding as UI_Button2 for the Button3 item of package 枪械库: controller 0, an image at child
 * 4.
 */
using FairyGUI;

namespace QiangXieKu
{
    public class UI_Button3 : GButton
    {
        public const string URL = "ui://4kdmt77os6ll5f";

        public Controller c_button;
        public GImage m_hot;
        public static UI_Button3 CreateInstance()
        {
            return (UI_Button3)UIPackage.CreateObject("枪械库", "Button3");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_hot = (GImage)GetChildAt(4);
        }

        public override void Dispose()
        {
            // Drops all NotificationCenter entries registered with this button as observer before
            // the component is torn down.
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
