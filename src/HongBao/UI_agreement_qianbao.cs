/*
 * Creates the agreement_qianbao button of package 红包, a GButton subclass binding child 1 as a
 * GImage; UI_minemoney_1 holds it as m_btn_agree.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_agreement_qianbao : GButton
	{
		public const string URL = "ui://4e681sndx8c10";
		public GImage m_icon;

		public static UI_agreement_qianbao CreateInstance()
		{
			return (UI_agreement_qianbao)UIPackage.CreateObject("红包", "agreement_qianbao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GImage)GetChildAt(1);
		}
	}
}
