using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_sign
	//------------------------------------------------------------------
	public class UI_Btn_sign : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjup0vv4d";

		public FairyGUI.Controller c_button;
		public FairyGUI.GImage m_icon;
		public FairyGUI.GImage m_hot;


		public static UI_Btn_sign CreateInstance()
		{
			return (UI_Btn_sign)UIPackage.CreateObject("AllGlobal","Btn_sign");
		}

	public UI_Btn_sign()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// Indexes 0 and 1 are the same as in Btn_inAchievement, so both buttons expect the icon
		// first and the hot image second.
		m_icon = (FairyGUI.GImage)GetChildAt(0);
		m_hot = (FairyGUI.GImage)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
