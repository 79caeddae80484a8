using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Click
	//------------------------------------------------------------------
	public class UI_Click : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuj5s36c";

		public FairyGUI.Transition t_click;


		public static UI_Click CreateInstance()
		{
			return (UI_Click)UIPackage.CreateObject("AllGlobal","Click");
		}

	public UI_Click()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Transition 0 is the only animation bound here. Callers play it through t_click.
		t_click = GetTransitionAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
