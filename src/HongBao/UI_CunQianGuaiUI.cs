/*
 * Creates the CunQianGuaiUI component of package 红包; its only bound child, index 1, is the
 * UI_cunqian_1 panel with its buttons and text.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_CunQianGuaiUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c1l";
		public UI_cunqian_1 m_com;

		public static UI_CunQianGuaiUI CreateInstance()
		{
			return (UI_CunQianGuaiUI)UIPackage.CreateObject("红包", "CunQianGuaiUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_cunqian_1)GetChildAt(1);
		}
	}
}
