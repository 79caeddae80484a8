/*
 * Creates the InviteFriendUI component of package 红包 and binds child 1 as the UI_InviteFriendCom
 * panel, reached through m_com.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_InviteFriendUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c1y";
		public UI_InviteFriendCom m_com;

		public static UI_InviteFriendUI CreateInstance()
		{
			return (UI_InviteFriendUI)UIPackage.CreateObject("红包", "InviteFriendUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_InviteFriendCom)GetChildAt(1);
		}
	}
}
