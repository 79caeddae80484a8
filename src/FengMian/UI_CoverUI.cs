/*
 * Wraps the cover screen and binds its background, progress bar, text and login button to fields
 * once FairyGUI has built it from XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace FengMian
{
	public class UI_CoverUI : GComponent
	{
		public const string URL = "ui://6c5b95ssomls0";

		public GGraph m_bg;
		public UI_ProgressBar1 m_progressbar;
		public GTextField m_text;
		public UI_Btn_login m_login;
		public static UI_CoverUI CreateInstance()
		{
			return (UI_CoverUI)UIPackage.CreateObject("封面","CoverUI");
		}

		public UI_CoverUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bg = (GGraph)GetChildAt(1);
			m_progressbar = (UI_ProgressBar1)GetChildAt(2);
			m_text = (GTextField)GetChildAt(3);
			// Children 0 and 4 are skipped. The casts to UI_ProgressBar1 and UI_Btn_login hold
			// only if FengMianBinder.BindAll ran before this screen was created.
			m_login = (UI_Btn_login)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
