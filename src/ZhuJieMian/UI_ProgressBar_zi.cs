/*
 * GProgressBar subclass that reads its image child at index 1 into m_bar once construction from
 * XML has built it. It unregisters from the notification center before the base release.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ProgressBar_zi : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqvqsi86";

        public GImage m_bar;

        public static UI_ProgressBar_zi CreateInstance()
        {
            return (UI_ProgressBar_zi)UIPackage.CreateObject("主界面", "ProgressBar_zi");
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
