using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Drone_Uplevel_Com
	//------------------------------------------------------------------
	public class UI_Drone_Uplevel_Com : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjueglr3bk";

		public FairyGUI.Controller c_button;
		public UI_Offline_Btn_Close m_btn_close;
		public FairyGUI.GLoader m_bar;
		public FairyGUI.GGraph m_spine_point;
		public FairyGUI.Transition t_show;


		public static UI_Drone_Uplevel_Com CreateInstance()
		{
			return (UI_Drone_Uplevel_Com)UIPackage.CreateObject("AllGlobal","Drone_Uplevel_Com");
		}

	public UI_Drone_Uplevel_Com()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// Child 0 is the close component. Its own inner graph is reached through
		// m_btn_close.m_btn_close.
		m_btn_close = (UI_Offline_Btn_Close)GetChildAt(0);
		m_bar = (FairyGUI.GLoader)GetChildAt(3);
		m_spine_point = (FairyGUI.GGraph)GetChildAt(4);
		// Transition 0 is the show animation.
		t_show = GetTransitionAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
