/*
 * Outer shell for UI_MedalCom, with a UI_Offline_Btn_Close at child 0 and the panel at child 1. It
 * keeps transitions 0 and 1 as t_IN and t_OUT. All four lookups run only after the base class has
 * built the component, and the observer is removed on disposal.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_MedalUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqhzsa3ax";

        public UI_Offline_Btn_Close m_ns;
        public UI_MedalCom m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_MedalUI CreateInstance()
        {
            return (UI_MedalUI)UIPackage.CreateObject("主界面", "MedalUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ns = (UI_Offline_Btn_Close)GetChildAt(0);
            m_com = (UI_MedalCom)GetChildAt(1);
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
