using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_miian_bottom
	//------------------------------------------------------------------
	public class UI_Btn_miian_bottom : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6019";

		public FairyGUI.Controller c_button;
		public UI_Com_wuqi_an m_icon;
		public FairyGUI.GGraph m_spine_point;


		public static UI_Btn_miian_bottom CreateInstance()
		{
			return (UI_Btn_miian_bottom)UIPackage.CreateObject("AllGlobal","Btn_miian_bottom");
		}

	public UI_Btn_miian_bottom()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// Child 0 must be a Com_wuqi_an instance for the cast to succeed.
		m_icon = (UI_Com_wuqi_an)GetChildAt(0);
		m_spine_point = (FairyGUI.GGraph)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
