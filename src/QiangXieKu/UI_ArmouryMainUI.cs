using FairyGUI;

namespace QiangXieKu
{
    /// <summary>
    /// Root of the screen. It binds only the armoury content component.
    /// </summary>
    public class UI_ArmouryMainUI : GComponent
    {
        public const string URL = "ui://4kdmt77ojqzy0";

        public UI_ArmouryMainCom m_com;
        public static UI_ArmouryMainUI CreateInstance()
        {
            return (UI_ArmouryMainUI)UIPackage.CreateObject("枪械库", "ArmouryMainUI");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is left unbound. This cast needs UI_ArmouryMainCom registered by BindAll
            // before creation.
            m_com = (UI_ArmouryMainCom)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
