/*
 * Wraps UI_LackOfDamageCom as child 1 of an outer component and keeps its transition 0 as t_IN.
 * Both are looked up only after the base class has built the component from its XML, and Dispose
 * unregisters the observer before the base release.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_LackOfDamageUI : GComponent
	{
		public const string URL = "ui://4vlrwrmqsc0539w";

        public UI_LackOfDamageCom m_com;
        public Transition t_IN;

        public static UI_LackOfDamageUI CreateInstance()
        {
            return (UI_LackOfDamageUI)UIPackage.CreateObject("主界面", "LackOfDamageUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_com = (UI_LackOfDamageCom)GetChildAt(1);
            t_IN = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
