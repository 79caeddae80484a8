/*
 * Holds UI_NewGunCom as child 1 of an outer component. It binds the panel after the base class
 * builds the children, and it unregisters from the notification center before disposal.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_NewGunUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqjqzy4";

        public UI_NewGunCom m_com;

        public static UI_NewGunUI CreateInstance()
        {
            return (UI_NewGunUI)UIPackage.CreateObject("主界面", "NewGunUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_com = (UI_NewGunCom)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
