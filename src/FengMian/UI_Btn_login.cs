/*
 * Wraps a button and exposes its controller, its title text and two transitions as typed fields.
 * FairyGUI fills these fields in ConstructFromXML while it creates the object.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace FengMian
{
	public class UI_Btn_login : GButton
	{
		public const string URL = "ui://6c5b95ssfo0ja";

		public Controller c_button;
		public GTextField m_title;
		public Transition t_toSmall;
		public Transition t_toNormal;
		public static UI_Btn_login CreateInstance()
		{
			// The cast succeeds only after FengMianBinder.BindAll has registered URL; otherwise
			// FairyGUI builds a plain GButton and this line throws.
			return (UI_Btn_login)UIPackage.CreateObject("封面","Btn_login");
		}

		public UI_Btn_login()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Child 0 is left unbound. The indices follow the editor's child order, so a reordered
			// layout makes these casts throw.
			m_title = (GTextField)GetChildAt(1);
			t_toSmall = GetTransitionAt(0);
			t_toNormal = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			// Unregisters this instance from the default notification center before the base
			// teardown runs.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
