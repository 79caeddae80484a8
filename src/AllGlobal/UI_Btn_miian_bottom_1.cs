using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_miian_bottom_1
	//------------------------------------------------------------------
	public class UI_Btn_miian_bottom_1 : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuso415j";

		public FairyGUI.Controller c_button;
		public UI_Com_tixian_an m_icon;
		public FairyGUI.GGraph m_spine_point;


		public static UI_Btn_miian_bottom_1 CreateInstance()
		{
			return (UI_Btn_miian_bottom_1)UIPackage.CreateObject("AllGlobal","Btn_miian_bottom_1");
		}

	public UI_Btn_miian_bottom_1()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// Child 0 here is a Com_tixian_an, while Btn_miian_bottom uses Com_wuqi_an. The two
		// buttons share a layout but hold different icon types.
		m_icon = (UI_Com_tixian_an)GetChildAt(0);
		m_spine_point = (FairyGUI.GGraph)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
