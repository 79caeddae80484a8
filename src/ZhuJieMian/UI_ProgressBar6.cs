/*
 * Progress bar subclass whose image child at index 1 becomes m_bar once the base class has
 * constructed it. Dispose removes the notification observer before releasing the bar.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ProgressBar6 : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqmct03b7";

        public GImage m_bar;

        public static UI_ProgressBar6 CreateInstance()
        {
            return (UI_ProgressBar6)UIPackage.CreateObject("主界面", "ProgressBar6");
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
