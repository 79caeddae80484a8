/*
 * Creates the InvitationCodeCom panel of package 红包, binding child 1 as a text input and child 2
 * as a button; child 0 stays unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_InvitationCodeCom : GComponent
	{
		public const string URL = "ui://4e681sndx8c1v";
		public GTextInput m_input;
		public GButton m_btn_enter;

		public static UI_InvitationCodeCom CreateInstance()
		{
			return (UI_InvitationCodeCom)UIPackage.CreateObject("红包", "InvitationCodeCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_input = (GTextInput)GetChildAt(1);
			m_btn_enter = (GButton)GetChildAt(2);
		}
	}
}
