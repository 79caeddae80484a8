/*
 * Creates the Com_tixianfuzhi_1 component of package 红包 as this class; no children are bound.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_Com_tixianfuzhi_1 : GComponent
	{
		public const string URL = "ui://4e681sndx8c1d";

		public static UI_Com_tixianfuzhi_1 CreateInstance()
		{
			return (UI_Com_tixianfuzhi_1)UIPackage.CreateObject("红包", "Com_tixianfuzhi_1");
		}
	}
}
