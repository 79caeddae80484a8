/*
 * Subclasses a progress bar to keep a typed reference to its bar image after construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class UI_ProgressBar_zi : GProgressBar
	{
		public const string URL = "ui://4kdmt77oz1033m";

		public GImage m_bar;
		public static UI_ProgressBar_zi CreateInstance()
		{
			return (UI_ProgressBar_zi)UIPackage.CreateObject("枪械库","ProgressBar_zi");
		}

		public UI_ProgressBar_zi()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is left unbound; the bar image must stay at index 1.
			m_bar = (GImage)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
