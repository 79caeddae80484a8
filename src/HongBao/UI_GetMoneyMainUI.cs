/*
 * Creates the GetMoneyMainUI component of package 红包 as this class, without bound children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_GetMoneyMainUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c1p";

		public static UI_GetMoneyMainUI CreateInstance()
		{
			return (UI_GetMoneyMainUI)UIPackage.CreateObject("红包", "GetMoneyMainUI");
		}
	}
}
