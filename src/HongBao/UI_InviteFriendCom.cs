/*
 * Creates the InviteFriendCom panel of package 红包 and binds five children, indexes 1 to 5: a back
 * button, two text fields and two copy buttons.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_InviteFriendCom : GComponent
	{
		public const string URL = "ui://4e681sndx8c1x";
		public GButton m_btn_back;
		public GTextField m_yaoqingma;
		public GTextField m_yaoqinglianjie;
		public GButton m_btn_copyCode;
		public GButton m_btn_copyUrl;

		public static UI_InviteFriendCom CreateInstance()
		{
			return (UI_InviteFriendCom)UIPackage.CreateObject("红包", "InviteFriendCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This order must match the package item's child order, or a cast throws.
			m_btn_back = (GButton)GetChildAt(1);
			m_yaoqingma = (GTextField)GetChildAt(2);
			m_yaoqinglianjie = (GTextField)GetChildAt(3);
			m_btn_copyCode = (GButton)GetChildAt(4);
			m_btn_copyUrl = (GButton)GetChildAt(5);
		}
	}
}
