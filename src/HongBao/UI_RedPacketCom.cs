/*
 * Creates the RedPacketCom panel of package 红包 and binds controller 0 plus children 1 to 4: two
 * buttons, then two text fields.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_RedPacketCom : GComponent
	{
		public const string URL = "ui://4e681sndx8c23";
		public Controller c_type;
		public GButton m_Btn_guanbi;
		public GButton m_Btn_lingqu;
		public GTextField m_Text_sl;
		public GTextField m_Text_sl2;

		public static UI_RedPacketCom CreateInstance()
		{
			return (UI_RedPacketCom)UIPackage.CreateObject("红包", "RedPacketCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// GetControllerAt reads the controller list, which is numbered apart from the children
			// fetched below.
			c_type = GetControllerAt(0);
			m_Btn_guanbi = (GButton)GetChildAt(1);
			m_Btn_lingqu = (GButton)GetChildAt(2);
			m_Text_sl = (GTextField)GetChildAt(3);
			m_Text_sl2 = (GTextField)GetChildAt(4);
		}
	}
}
