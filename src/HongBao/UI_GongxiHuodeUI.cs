/*
 * Creates the GongxiHuodeUI component of package 红包 and binds child 1 as a UI_RedPacketCom, so its
 * controller, buttons and texts are reached through m_com.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_GongxiHuodeUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c1s";
		public UI_RedPacketCom m_com;

		public static UI_GongxiHuodeUI CreateInstance()
		{
			return (UI_GongxiHuodeUI)UIPackage.CreateObject("红包", "GongxiHuodeUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_RedPacketCom)GetChildAt(1);
		}
	}
}
