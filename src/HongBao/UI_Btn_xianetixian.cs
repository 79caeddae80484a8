/*
 * Button class for the package item Btn_xianetixian; CreateInstance builds it from its package and
 * casts it.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_Btn_xianetixian : GButton
	{
		public const string URL = "ui://4e681sndx8c12";

		public static UI_Btn_xianetixian CreateInstance()
		{
			return (UI_Btn_xianetixian)UIPackage.CreateObject("红包", "Btn_xianetixian");
		}
	}
}
