using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_GoldBarCom
	//------------------------------------------------------------------
	public class UI_GoldBarCom : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjujj3m3m";

		public FairyGUI.GTextField m_point;
		public FairyGUI.GImage m_icon;
		public FairyGUI.GTextField m_gold;
		public UI_Btn_Add m_btn;


		public static UI_GoldBarCom CreateInstance()
		{
			return (UI_GoldBarCom)UIPackage.CreateObject("AllGlobal","GoldBarCom");
		}

	public UI_GoldBarCom()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		m_point = (FairyGUI.GTextField)GetChildAt(0);
		// Index 1 is skipped between the point text and the icon.
		m_icon = (FairyGUI.GImage)GetChildAt(2);
		m_gold = (FairyGUI.GTextField)GetChildAt(3);
		m_btn = (UI_Btn_Add)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
