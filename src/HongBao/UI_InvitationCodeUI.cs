/*
 * Creates the InvitationCodeUI component of package 红包; unlike most panels here it also binds
 * child 0, a GGraph, next to the UI_InvitationCodeCom at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_InvitationCodeUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c1w";
		public GGraph m_bg;
		public UI_InvitationCodeCom m_com;

		public static UI_InvitationCodeUI CreateInstance()
		{
			return (UI_InvitationCodeUI)UIPackage.CreateObject("红包", "InvitationCodeUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bg = (GGraph)GetChildAt(0);
			m_com = (UI_InvitationCodeCom)GetChildAt(1);
		}
	}
}
