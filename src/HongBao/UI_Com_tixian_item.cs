/*
 * Creates the Com_tixian_item component of package 红包 as this class, binding no children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_Com_tixian_item : GComponent
	{
		public const string URL = "ui://4e681sndx8c1a";

		public static UI_Com_tixian_item CreateInstance()
		{
			return (UI_Com_tixian_item)UIPackage.CreateObject("红包", "Com_tixian_item");
		}
	}
}
