/*
 * Creates the Guoguanhongbao component of package 红包 and binds its first controller plus five
 * children: a loader and four buttons.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_Guoguanhongbao : GComponent
	{
		public const string URL = "ui://4e681sndx8c1t";
		public Controller c_type;
		public GLoader m_title;
		public GButton m_btn_open;
		public GButton m_btn_open_1;
		public GButton m_btn_close;
		public GButton m_btn_close_chaping;

		public static UI_Guoguanhongbao CreateInstance()
		{
			return (UI_Guoguanhongbao)UIPackage.CreateObject("红包", "Guoguanhongbao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers and children are counted in separate lists, so controller 0 is c_type
			// while the bound children start at index 1.
			c_type = GetControllerAt(0);
			m_title = (GLoader)GetChildAt(1);
			m_btn_open = (GButton)GetChildAt(2);
			m_btn_open_1 = (GButton)GetChildAt(3);
			m_btn_close = (GButton)GetChildAt(4);
			m_btn_close_chaping = (GButton)GetChildAt(5);
		}
	}
}
