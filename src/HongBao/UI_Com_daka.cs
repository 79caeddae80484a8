/*
 * Binds a progress bar and two text fields by position, 1 to 3, after the base build. The two text
 * fields are the same kind, so swapping them in the package would raise no error.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_Com_daka : GComponent
	{
		public const string URL = "ui://4e681sndx8c16";
		public GProgressBar m_progress;
		public GTextField m_Text_jindu;
		public GTextField m_Text_day;

		public static UI_Com_daka CreateInstance()
		{
			return (UI_Com_daka)UIPackage.CreateObject("红包", "Com_daka");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_progress = (GProgressBar)GetChildAt(1);
			m_Text_jindu = (GTextField)GetChildAt(2);
			m_Text_day = (GTextField)GetChildAt(3);
		}
	}
}
