/*
 * Typed component for Com_Tixian_Disc with no bound children; CreateInstance builds and casts it.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_Com_Tixian_Disc : GComponent
	{
		public const string URL = "ui://4e681sndx8c19";

		public static UI_Com_Tixian_Disc CreateInstance()
		{
			return (UI_Com_Tixian_Disc)UIPackage.CreateObject("红包", "Com_Tixian_Disc");
		}
	}
}
