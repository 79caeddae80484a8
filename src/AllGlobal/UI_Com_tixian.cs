using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_tixian
	//------------------------------------------------------------------
	public class UI_Com_tixian : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuubrk46";

		public FairyGUI.Controller c_button;
		public FairyGUI.GGraph m_spine_point;
		public FairyGUI.GImage m_bg;
		public FairyGUI.GTextField m_title;
		public UI_Btn_Tixian_1 m_btn_tx;


		public static UI_Com_tixian CreateInstance()
		{
			return (UI_Com_tixian)UIPackage.CreateObject("AllGlobal","Com_tixian");
		}

	public UI_Com_tixian()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// The spine anchor is child 0 and index 1 is skipped, so the background starts at 2.
		m_spine_point = (FairyGUI.GGraph)GetChildAt(0);
		m_bg = (FairyGUI.GImage)GetChildAt(2);
		m_title = (FairyGUI.GTextField)GetChildAt(3);
		// Child 4 must be a Btn_Tixian_1 instance for the cast to succeed.
		m_btn_tx = (UI_Btn_Tixian_1)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
