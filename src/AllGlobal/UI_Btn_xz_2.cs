using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_xz_2
	//------------------------------------------------------------------
	public class UI_Btn_xz_2 : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuz1035o";

		public FairyGUI.Controller c_type;


		public static UI_Btn_xz_2 CreateInstance()
		{
			return (UI_Btn_xz_2)UIPackage.CreateObject("AllGlobal","Btn_xz_2");
		}

	public UI_Btn_xz_2()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_type = GetControllerAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
