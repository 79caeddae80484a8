using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_inArmoury_1
	//------------------------------------------------------------------
	public class UI_Btn_inArmoury_1 : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuso415d";

		public FairyGUI.Controller c_button;
		public UI_Com_inArmoury_1 m_icon;
		public FairyGUI.GGraph m_spine_point;


		public static UI_Btn_inArmoury_1 CreateInstance()
		{
			return (UI_Btn_inArmoury_1)UIPackage.CreateObject("AllGlobal","Btn_inArmoury_1");
		}

	public UI_Btn_inArmoury_1()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		m_icon = (UI_Com_inArmoury_1)GetChildAt(0);
		// Child 1 is a graph that serves as an anchor point for spine content.
		m_spine_point = (FairyGUI.GGraph)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
