/*
 * GProgressBar subclass that binds its image at child 1 to m_bar after the base class builds it.
 * Before disposal, it removes itself from the notification center.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ProgressBar_hong : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqvqsi81";

        public GImage m_bar;

        public static UI_ProgressBar_hong CreateInstance()
        {
            return (UI_ProgressBar_hong)UIPackage.CreateObject("主界面", "ProgressBar_hong");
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
