/*
 * Creates the GetMoneyListUI component of package 红包, whose child 1 is the UI_GetMoneyListCom
 * panel, so callers reach its controls through m_com.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_GetMoneyListUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c1n";
		public UI_GetMoneyListCom m_com;

		public static UI_GetMoneyListUI CreateInstance()
		{
			return (UI_GetMoneyListUI)UIPackage.CreateObject("红包", "GetMoneyListUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_GetMoneyListCom)GetChildAt(1);
		}
	}
}
