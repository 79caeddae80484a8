/*
 * Outer shell for UI_OfflineCom, with a UI_Offline_Btn_Close at child 0 and the panel at child 1.
 * Transitions 0 and 1 are stored as t_IN and t_OUT. The base class must build the component before
 * these lookups run, and Dispose unregisters the observer before releasing.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_OfflineUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqwmrb49";

        public UI_Offline_Btn_Close m_ns;
        public UI_OfflineCom m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_OfflineUI CreateInstance()
        {
            return (UI_OfflineUI)UIPackage.CreateObject("主界面", "OfflineUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ns = (UI_Offline_Btn_Close)GetChildAt(0);
            m_com = (UI_OfflineCom)GetChildAt(1);
            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
