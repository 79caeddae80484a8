/*
 * Creates the RedPacketUI component of package 红包 as this class, without bound children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_RedPacketUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c26";

		public static UI_RedPacketUI CreateInstance()
		{
			return (UI_RedPacketUI)UIPackage.CreateObject("红包", "RedPacketUI");
		}
	}
}
