/*
 * Progress bar subclass that, unlike the image-based bars here, binds a GLoader at child index 0
 * as m_bar after the base build. Dispose unregisters the observer and then releases the bar.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ProgressBar_flyer_life : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqqnam8n";

        public GLoader m_bar;

        public static UI_ProgressBar_flyer_life CreateInstance()
        {
            return (UI_ProgressBar_flyer_life)UIPackage.CreateObject("主界面", "ProgressBar_flyer_life");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_bar = (GLoader)GetChildAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
