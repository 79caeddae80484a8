using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_tixian_an
	//------------------------------------------------------------------
	public class UI_Com_tixian_an : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuso415i";

		public FairyGUI.GImage m_hot;
		public UI_Com_wuqi_bottom m_btn_buy;
		public FairyGUI.GTextField m_text_damage;


		public static UI_Com_tixian_an CreateInstance()
		{
			return (UI_Com_tixian_an)UIPackage.CreateObject("AllGlobal","Com_tixian_an");
		}

	public UI_Com_tixian_an()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Children 0 and 1 are unnamed. This layout mirrors Com_wuqi_an index for index.
		m_hot = (FairyGUI.GImage)GetChildAt(2);
		m_btn_buy = (UI_Com_wuqi_bottom)GetChildAt(3);
		m_text_damage = (FairyGUI.GTextField)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
