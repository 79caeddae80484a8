/*
 * Wraps a single graph at child 0 and exposes it as m_btn_close; the shell components here place
 * this type at their own index 0. Binding happens after the base build, and Dispose unregisters
 * the observer first.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_Offline_Btn_Close : GComponent
	{
		public const string URL = "ui://4vlrwrmqu1l54n";

        public GGraph m_btn_close;

        public static UI_Offline_Btn_Close CreateInstance()
        {
            return (UI_Offline_Btn_Close)UIPackage.CreateObject("主界面", "Offline_Btn_Close");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_btn_close = (GGraph)GetChildAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
