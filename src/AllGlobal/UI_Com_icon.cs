using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_icon
	//------------------------------------------------------------------
	public class UI_Com_icon : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqmgi1g";

		public FairyGUI.GLoader m_icon;
		public FairyGUI.GTextField m_title;
		public FairyGUI.GLoader m_icon_2;


		public static UI_Com_icon CreateInstance()
		{
			return (UI_Com_icon)UIPackage.CreateObject("AllGlobal","Com_icon");
		}

	public UI_Com_icon()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Both loaders and the title sit at consecutive indexes 0 to 2, so inserting a child ahead
		// of them shifts every binding.
		m_icon = (FairyGUI.GLoader)GetChildAt(0);
		m_title = (FairyGUI.GTextField)GetChildAt(1);
		m_icon_2 = (FairyGUI.GLoader)GetChildAt(2);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
