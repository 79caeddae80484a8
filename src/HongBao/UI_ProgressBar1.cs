/*
 * Creates the ProgressBar1 item of package 红包 as a GProgressBar subclass without bound children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_ProgressBar1 : GProgressBar
	{
		public const string URL = "ui://4e681sndx8c27";

		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("红包", "ProgressBar1");
		}
	}
}
