/*
 * Typed component for the item ClickMoney, made through UIPackage.CreateObject and cast.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_ClickMoney : GComponent
	{
		public const string URL = "ui://4e681sndx8c13";

		public static UI_ClickMoney CreateInstance()
		{
			return (UI_ClickMoney)UIPackage.CreateObject("红包", "ClickMoney");
		}
	}
}
