/*
 * Creates the Com_tixianfuzhi_2 component of package 红包 as this class; no children are bound.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_Com_tixianfuzhi_2 : GComponent
	{
		public const string URL = "ui://4e681sndx8c1e";

		public static UI_Com_tixianfuzhi_2 CreateInstance()
		{
			return (UI_Com_tixianfuzhi_2)UIPackage.CreateObject("红包", "Com_tixianfuzhi_2");
		}
	}
}
