using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_wuqi_bottom
	//------------------------------------------------------------------
	public class UI_Com_wuqi_bottom : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6016";

		public FairyGUI.Controller c_type;
		public FairyGUI.GTextField m_title;


		public static UI_Com_wuqi_bottom CreateInstance()
		{
			return (UI_Com_wuqi_bottom)UIPackage.CreateObject("AllGlobal","Com_wuqi_bottom");
		}

	public UI_Com_wuqi_bottom()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_type = GetControllerAt(0);
		// The title is child 4, and children 0 to 3 are left unnamed.
		m_title = (FairyGUI.GTextField)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
