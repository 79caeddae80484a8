/*
 * Typed component for Com_Tixian_Prog; it binds no children of its own, and CreateInstance builds
 * and casts it.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_Com_Tixian_Prog : GComponent
	{
		public const string URL = "ui://4e681sndx8c1c";

		public static UI_Com_Tixian_Prog CreateInstance()
		{
			return (UI_Com_Tixian_Prog)UIPackage.CreateObject("红包", "Com_Tixian_Prog");
		}
	}
}
