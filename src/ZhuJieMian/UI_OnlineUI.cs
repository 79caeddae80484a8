/*
 * Outer shell that pairs a UI_Offline_Btn_Close at child 0 with UI_OnlineCom at child 1, plus
 * transitions 0 and 1 as t_IN and t_OUT. The lookups run after the base build; Dispose removes the
 * notification observer and then releases the component.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_OnlineUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqm1gn6f";

        public UI_Offline_Btn_Close m_ns;
        public UI_OnlineCom m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_OnlineUI CreateInstance()
        {
            return (UI_OnlineUI)UIPackage.CreateObject("主界面", "OnlineUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ns = (UI_Offline_Btn_Close)GetChildAt(0);
            m_com = (UI_OnlineCom)GetChildAt(1);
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
