/*
 * Creates the MyWalletUI component of package 红包 and binds child 1 as the larger UI_minemoney_1
 * panel.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_MyWalletUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c22";
		public UI_minemoney_1 m_com;

		public static UI_MyWalletUI CreateInstance()
		{
			return (UI_MyWalletUI)UIPackage.CreateObject("红包", "MyWalletUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_minemoney_1)GetChildAt(1);
		}
	}
}
