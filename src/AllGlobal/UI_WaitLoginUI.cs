/*
 * Defines a FairyGUI component with no bound children, built from the "AllGlobal" package's
 * "WaitLoginUI" item. Dispose removes it from NotificationCenter before the base teardown.
 */
using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_WaitLoginUI
	//------------------------------------------------------------------
	public class UI_WaitLoginUI : FairyGUI.GComponent
	{
		public const string URL = "ui://76o4yqjutyy54q";


		public static UI_WaitLoginUI CreateInstance()
		{
			return (UI_WaitLoginUI)UIPackage.CreateObject("AllGlobal","WaitLoginUI");
		}

	public UI_WaitLoginUI()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
