/*
 * Creates the minemoney_2 panel of package 红包, binding child 1 as a close button and child 2 as a
 * list; UI_MyRecordUI holds it as m_com.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_minemoney_2 : GComponent
	{
		public const string URL = "ui://4e681sndx8c20";
		public GButton m_Btn_guanbi;
		public GList m_list;

		public static UI_minemoney_2 CreateInstance()
		{
			return (UI_minemoney_2)UIPackage.CreateObject("红包", "minemoney_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_guanbi = (GButton)GetChildAt(1);
			m_list = (GList)GetChildAt(2);
		}
	}
}
