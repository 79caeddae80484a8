using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_icon_bz
	//------------------------------------------------------------------
	public class UI_Com_icon_bz : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuyy3o54";

		public FairyGUI.GLoader m_icon;
		public FairyGUI.GTextField m_titile_back;
		public FairyGUI.GTextField m_titile;
		public FairyGUI.GImage m_get;
		public FairyGUI.GImage m_getedBg;
		public FairyGUI.GImage m_getedsuccess;
		public FairyGUI.GGroup m_geted;


		public static UI_Com_icon_bz CreateInstance()
		{
			return (UI_Com_icon_bz)UIPackage.CreateObject("AllGlobal","Com_icon_bz");
		}

	public UI_Com_icon_bz()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Binding starts at index 2, which means children 0 and 1 exist but are left unnamed.
		// Removing either of them breaks every index below.
		m_icon = (FairyGUI.GLoader)GetChildAt(2);
		m_titile_back = (FairyGUI.GTextField)GetChildAt(3);
		m_titile = (FairyGUI.GTextField)GetChildAt(4);
		m_get = (FairyGUI.GImage)GetChildAt(5);
		m_getedBg = (FairyGUI.GImage)GetChildAt(6);
		m_getedsuccess = (FairyGUI.GImage)GetChildAt(7);
		// The group is bound last at index 8, after the images it covers.
		m_geted = (FairyGUI.GGroup)GetChildAt(8);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
