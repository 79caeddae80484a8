/*
 * Wraps the outer sign-in screen, which holds a UI_SignInCom and has in and out transitions bound
 * by index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QianDao
{
	public class UI_SignInUI : GComponent
	{
		public const string URL = "ui://4cce81atjqzyi";

		public UI_SignInCom m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public static UI_SignInUI CreateInstance()
		{
			return (UI_SignInUI)UIPackage.CreateObject("签到","SignInUI");
		}

		public UI_SignInUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This cast needs UI_SignInCom registered by QianDaoBinder. Transitions 0 and 1 become
			// t_IN and t_OUT, in that order.
			m_com = (UI_SignInCom)GetChildAt(1);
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
