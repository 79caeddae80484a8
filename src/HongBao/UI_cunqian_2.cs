/*
 * Creates the cunqian_2 component of package 红包 as this class, without bound children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_cunqian_2 : GComponent
	{
		public const string URL = "ui://4e681sndx8c1k";

		public static UI_cunqian_2 CreateInstance()
		{
			return (UI_cunqian_2)UIPackage.CreateObject("红包", "cunqian_2");
		}
	}
}
