/*
 * Binds the ProgressBar2 item of package 枪械库 as a GProgressBar subclass, exposing child 1 as an
 * image and child 2 as a text field, and clears its NotificationCenter entries on disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class UI_ProgressBar2 : GProgressBar
	{
		public const string URL = "ui://4kdmt77owmrb19";

		public GImage m_bar;
		public GTextField m_title;

		public static UI_ProgressBar2 CreateInstance()
		{
			return (UI_ProgressBar2)UIPackage.CreateObject("枪械库","ProgressBar2");
		}

		public UI_ProgressBar2()
		{
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bar = (GImage)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
