/*
 * Creates the RedPacketDetailsCom component of package 红包 as this class, binding no children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_RedPacketDetailsCom : GComponent
	{
		public const string URL = "ui://4e681sndx8c24";

		public static UI_RedPacketDetailsCom CreateInstance()
		{
			return (UI_RedPacketDetailsCom)UIPackage.CreateObject("红包", "RedPacketDetailsCom");
		}
	}
}
