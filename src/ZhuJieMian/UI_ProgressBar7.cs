/*
 * GProgressBar subclass mapping child 1, an image, to m_bar after the base build runs. It
 * unregisters from the notification center before its own disposal.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ProgressBar7 : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqmct03bf";

        public GImage m_bar;

        public static UI_ProgressBar7 CreateInstance()
        {
            return (UI_ProgressBar7)UIPackage.CreateObject("主界面", "ProgressBar7");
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
