/*
 * Progress bar subclass that binds the GImage at child index 1 to m_bar after the base build.
 * Before the GProgressBar release, it unregisters from the notification center.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ProgressBar5 : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqui5k61";

        public GImage m_bar;

        public static UI_ProgressBar5 CreateInstance()
        {
            return (UI_ProgressBar5)UIPackage.CreateObject("主界面", "ProgressBar5");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_bar = (GImage)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
