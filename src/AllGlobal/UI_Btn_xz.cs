using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_xz
	//------------------------------------------------------------------
	public class UI_Btn_xz : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuyy3o50";

		public FairyGUI.Controller c_type;


		public static UI_Btn_xz CreateInstance()
		{
			return (UI_Btn_xz)UIPackage.CreateObject("AllGlobal","Btn_xz");
		}

	public UI_Btn_xz()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// This button exposes only its controller, and its children are left unbound.
		c_type = GetControllerAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
