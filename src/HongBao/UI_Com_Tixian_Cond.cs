/*
 * Binds six children by position, 1 through 6, after the base build. The order must match the
 * package layout exactly. A shifted child makes a cast throw, or, between children of the same
 * kind such as the text fields, binds the wrong one without any error.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_Com_Tixian_Cond : GComponent
	{
		public const string URL = "ui://4e681sndx8c18";
		public GTextField m_text_huoyue;
		public GTextField m_text_jindu;
		public GProgressBar m_progress;
		public GTextField m_text_prog;
		public GImage m_btn_bg0;
		public GTextField m_btn_title;

		public static UI_Com_Tixian_Cond CreateInstance()
		{
			return (UI_Com_Tixian_Cond)UIPackage.CreateObject("红包", "Com_Tixian_Cond");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_text_huoyue = (GTextField)GetChildAt(1);
			m_text_jindu = (GTextField)GetChildAt(2);
			m_progress = (GProgressBar)GetChildAt(3);
			m_text_prog = (GTextField)GetChildAt(4);
			m_btn_bg0 = (GImage)GetChildAt(5);
			m_btn_title = (GTextField)GetChildAt(6);
		}
	}
}
