/*
 * Creates the Com_mine_list item of package 红包 and binds three text fields to children 1 to 3.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_Com_mine_list : GComponent
	{
		public const string URL = "ui://4e681sndx8c17";
		public GTextField m_Text_qian;
		public GTextField m_Text_dz;
		public GTextField m_Text_time;

		public static UI_Com_mine_list CreateInstance()
		{
			return (UI_Com_mine_list)UIPackage.CreateObject("红包", "Com_mine_list");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 stays unbound, and inserting a child before these in the package item shifts
			// every index.
			m_Text_qian = (GTextField)GetChildAt(1);
			m_Text_dz = (GTextField)GetChildAt(2);
			m_Text_time = (GTextField)GetChildAt(3);
		}
	}
}
