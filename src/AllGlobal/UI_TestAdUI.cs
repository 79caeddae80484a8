/*
 * Builds an ad test overlay from the "AllGlobal" package and binds six of its children to typed
 * fields by position once the XML is parsed. Disposing it first removes it from
 * NotificationCenter, then runs the base teardown.
 */
using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_TestAdUI
	//------------------------------------------------------------------
	public class UI_TestAdUI : FairyGUI.GComponent
	{
		public const string URL = "ui://76o4yqjuqif95z";

		public FairyGUI.GTextField m_y;
		public FairyGUI.GGroup m_nativeAd;
		public FairyGUI.GGroup m_bannerAd;
		public UI_Btn_close_2 m_btn_closeChaping;
		public FairyGUI.GGroup m_chaping;
		public FairyGUI.GGroup m_pfucross;


		public static UI_TestAdUI CreateInstance()
		{
			return (UI_TestAdUI)UIPackage.CreateObject("AllGlobal","TestAdUI");
		}

	public UI_TestAdUI()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Children are bound by index, not name, so reordering children in the package changes
		// which child each field gets; a child of another type makes the cast throw
		// InvalidCastException.
		m_y = (FairyGUI.GTextField)GetChildAt(1);
		m_nativeAd = (FairyGUI.GGroup)GetChildAt(2);
		m_bannerAd = (FairyGUI.GGroup)GetChildAt(5);
		m_btn_closeChaping = (UI_Btn_close_2)GetChildAt(9);
		m_chaping = (FairyGUI.GGroup)GetChildAt(10);
		m_pfucross = (FairyGUI.GGroup)GetChildAt(12);
	}

		public override void Dispose() {
			// Observers are removed before base.Dispose, so no notification reaches a component
			// that is being torn down.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
