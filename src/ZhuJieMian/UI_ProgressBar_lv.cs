/*
 * Progress bar subclass used as m_pro_bar in UI_MedalCom; it binds its image child at index 1 to
 * m_bar after the base build. Dispose unregisters the observer first.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ProgressBar_lv : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqes853bh";

        public GImage m_bar;

        public static UI_ProgressBar_lv CreateInstance()
        {
            return (UI_ProgressBar_lv)UIPackage.CreateObject("主界面", "ProgressBar_lv");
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
