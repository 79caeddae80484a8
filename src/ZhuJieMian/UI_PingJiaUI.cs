/*
 * Outer shell that places a UI_Offline_Btn_Close at child 0 and UI_PingJiaCom at child 1, with
 * transitions 0 and 1 kept as t_IN and t_OUT. The fields are filled only after the base class
 * builds the component, and Dispose unregisters the observer before the base release.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_PingJiaUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqyy3o6s";

        public UI_Offline_Btn_Close m_ns;
        public UI_PingJiaCom m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_PingJiaUI CreateInstance()
        {
            return (UI_PingJiaUI)UIPackage.CreateObject("主界面", "PingJiaUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ns = (UI_Offline_Btn_Close)GetChildAt(0);
            m_com = (UI_PingJiaCom)GetChildAt(1);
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
