using FairyGUI;

namespace QiangXieKu
{
    /// <summary>
    /// UI_Button2 and UI_Button3 share this layout: controller 0 plus the m_hot image at child 4.
    /// </summary>
    public class UI_Button1 : GButton
    {
        public const string URL = "ui://4kdmt77oz1033e";

        public Controller c_button;
        public GImage m_hot;
        public static UI_Button1 CreateInstance()
        {
            return (UI_Button1)UIPackage.CreateObject("枪械库", "Button1");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // Children 0–3 are unbound, so m_hot must stay at index 4.
            m_hot = (GImage)GetChildAt(4);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
