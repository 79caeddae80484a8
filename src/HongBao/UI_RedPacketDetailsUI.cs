/*
 * Creates the RedPacketDetailsUI component of package 红包 as this class, binding no children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_RedPacketDetailsUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c25";

		public static UI_RedPacketDetailsUI CreateInstance()
		{
			return (UI_RedPacketDetailsUI)UIPackage.CreateObject("红包", "RedPacketDetailsUI");
		}
	}
}
