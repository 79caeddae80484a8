/*
 * Creates the MyRecordUI component of package 红包 and binds child 1 as the UI_minemoney_2 panel, a
 * close button with a list.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_MyRecordUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c21";
		public UI_minemoney_2 m_com;

		public static UI_MyRecordUI CreateInstance()
		{
			return (UI_MyRecordUI)UIPackage.CreateObject("红包", "MyRecordUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_minemoney_2)GetChildAt(1);
		}
	}
}
