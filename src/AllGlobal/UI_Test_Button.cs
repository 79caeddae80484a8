using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Test_Button
	//------------------------------------------------------------------
	public class UI_Test_Button : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjukuiw1";

		public FairyGUI.Controller c_button;
		public FairyGUI.GImage m_icon;


		public static UI_Test_Button CreateInstance()
		{
			return (UI_Test_Button)UIPackage.CreateObject("AllGlobal","Test_Button");
		}

	public UI_Test_Button()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		m_icon = (FairyGUI.GImage)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
