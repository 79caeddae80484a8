/*
 * Creates the cunqian_1 panel of package 红包 and binds controller 0 plus children 1 to 4, three
 * buttons and a text field; UI_CunQianGuaiUI holds it as m_com.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_cunqian_1 : GComponent
	{
		public const string URL = "ui://4e681sndx8c1j";
		public Controller c_type;
		public GButton m_Btn_lingqu;
		public GButton m_Btn_getlingqu;
		public GButton m_Btn_guanbi;
		public GTextField m_Text_money;

		public static UI_cunqian_1 CreateInstance()
		{
			return (UI_cunqian_1)UIPackage.CreateObject("红包", "cunqian_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller and child indexes come from separate lists.
			c_type = GetControllerAt(0);
			m_Btn_lingqu = (GButton)GetChildAt(1);
			m_Btn_getlingqu = (GButton)GetChildAt(2);
			m_Btn_guanbi = (GButton)GetChildAt(3);
			m_Text_money = (GTextField)GetChildAt(4);
		}
	}
}
