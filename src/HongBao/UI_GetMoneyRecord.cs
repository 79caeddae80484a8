/*
 * Creates the GetMoneyRecord component of package 红包 as this class, without bound children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_GetMoneyRecord : GComponent
	{
		public const string URL = "ui://4e681sndx8c1q";

		public static UI_GetMoneyRecord CreateInstance()
		{
			return (UI_GetMoneyRecord)UIPackage.CreateObject("红包", "GetMoneyRecord");
		}
	}
}
