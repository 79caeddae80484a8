using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Offline_Btn_Close
	//------------------------------------------------------------------
	public class UI_Offline_Btn_Close : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjueglr3bl";

		public FairyGUI.GGraph m_btn_close;


		public static UI_Offline_Btn_Close CreateInstance()
		{
			return (UI_Offline_Btn_Close)UIPackage.CreateObject("AllGlobal","Offline_Btn_Close");
		}

	public UI_Offline_Btn_Close()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		m_btn_close = (FairyGUI.GGraph)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
