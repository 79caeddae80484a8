/*
 * Creates the GetMoneyListCom panel of package 红包 and binds eight children, indexes 1 to 8 in
 * display order: a text field, several buttons and a list.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_GetMoneyListCom : GComponent
	{
		public const string URL = "ui://4e681sndx8c1m";
		public GTextField m_Text_money;
		public UI_Btn_BingdingWeiChart m_btn_bindwechat;
		public GButton m_btn_back;
		public GButton m_btn_inrecord;
		public GButton m_btn_extract;
		public UI_Btn_agree m_btn_agree;
		public GButton m_btn_agreement;
		public GList m_list;

		public static UI_GetMoneyListCom CreateInstance()
		{
			return (UI_GetMoneyListCom)UIPackage.CreateObject("红包", "GetMoneyListCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indexes follow the child order in the package item, and a child of another type at
			// one of them makes the cast throw InvalidCastException during construction.
			m_Text_money = (GTextField)GetChildAt(1);
			m_btn_bindwechat = (UI_Btn_BingdingWeiChart)GetChildAt(2);
			m_btn_back = (GButton)GetChildAt(3);
			m_btn_inrecord = (GButton)GetChildAt(4);
			m_btn_extract = (GButton)GetChildAt(5);
			m_btn_agree = (UI_Btn_agree)GetChildAt(6);
			m_btn_agreement = (GButton)GetChildAt(7);
			m_list = (GList)GetChildAt(8);
		}
	}
}
