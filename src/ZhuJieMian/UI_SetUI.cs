/*
 * Outer shell that puts a UI_Offline_Btn_Close at child 0 and UI_SetCom at child 1, with
 * transitions 0 and 1 stored as t_IN and t_OUT. The lookups wait for the base build, and Dispose
 * removes the notification observer before releasing.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_SetUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqui5k5b";

        public UI_Offline_Btn_Close m_ns;
        public UI_SetCom m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_SetUI CreateInstance()
        {
            return (UI_SetUI)UIPackage.CreateObject("主界面", "SetUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ns = (UI_Offline_Btn_Close)GetChildAt(0);
            m_com = (UI_SetCom)GetChildAt(1);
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
