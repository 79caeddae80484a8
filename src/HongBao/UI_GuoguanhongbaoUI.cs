/*
 * Creates the GuoguanhongbaoUI component of package 红包, binding child 1 as the UI_Guoguanhongbao
 * panel and child 2 as a separate UI_Btn_guanbi2 button outside that panel.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_GuoguanhongbaoUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c1u";
		public UI_Guoguanhongbao m_com;
		public UI_Btn_guanbi2 m_btn_close_banner;

		public static UI_GuoguanhongbaoUI CreateInstance()
		{
			return (UI_GuoguanhongbaoUI)UIPackage.CreateObject("红包", "GuoguanhongbaoUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_Guoguanhongbao)GetChildAt(1);
			m_btn_close_banner = (UI_Btn_guanbi2)GetChildAt(2);
		}
	}
}
