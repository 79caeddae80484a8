/*
 * Wraps a button that holds a controller, an icon and a title text. These fields stay null until
 * ConstructFromXML runs during creation.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace JiaoXue
{
	public class UI_Btn_tixian : GButton
	{
		public const string URL = "ui://3msou9f0gigv8";

		public Controller c_button;
		public GImage m_icon;
		public GTextField m_title;
		public static UI_Btn_tixian CreateInstance()
		{
			return (UI_Btn_tixian)UIPackage.CreateObject("教学","Btn_tixian");
		}

		public UI_Btn_tixian()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			// The title follows the icon at index 1, so both casts depend on that child order.
			m_title = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
