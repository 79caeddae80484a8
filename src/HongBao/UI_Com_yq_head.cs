/*
 * Creates the Com_yq_head component of package 红包 as this class, with no bound children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_Com_yq_head : GComponent
	{
		public const string URL = "ui://4e681sndx8c1h";

		public static UI_Com_yq_head CreateInstance()
		{
			return (UI_Com_yq_head)UIPackage.CreateObject("红包", "Com_yq_head");
		}
	}
}
