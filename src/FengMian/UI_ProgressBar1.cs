/*
 * Subclasses the progress bar to keep a typed reference to its bar image once construction
 * finishes.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace FengMian
{
	public class UI_ProgressBar1 : GProgressBar
	{
		public const string URL = "ui://6c5b95ssfo0jb";

		public GImage m_bar;
		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("封面","ProgressBar1");
		}

		public UI_ProgressBar1()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is left unbound. The bar image is read from index 1 after
			// base.ConstructFromXML has created the children.
			m_bar = (GImage)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
