/*
 * A GProgressBar subclass that exposes its image child at index 1 as m_bar once the base class has
 * built the bar. It removes itself from the notification center before disposal.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_ProgressBar1 : GProgressBar
	{
		public const string URL = "ui://4vlrwrmqqt6010";

        public GImage m_bar;

        public static UI_ProgressBar1 CreateInstance()
        {
            return (UI_ProgressBar1)UIPackage.CreateObject("主界面", "ProgressBar1");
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
