/*
 * Creates the GetMoneyMainCom component of package 红包 as this class, binding no children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_GetMoneyMainCom : GComponent
	{
		public const string URL = "ui://4e681sndx8c1o";

		public static UI_GetMoneyMainCom CreateInstance()
		{
			return (UI_GetMoneyMainCom)UIPackage.CreateObject("红包", "GetMoneyMainCom");
		}
	}
}
