/*
 * Wraps a button and exposes its controller and icon image. Both are set right after the base
 * class builds the button from XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace JiaoXue
{
	public class UI_Btn_shouxia : GButton
	{
		public const string URL = "ui://3msou9f0x4ck6";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_shouxia CreateInstance()
		{
			return (UI_Btn_shouxia)UIPackage.CreateObject("教学","Btn_shouxia");
		}

		public UI_Btn_shouxia()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// The icon is the first child, so a layout change in the editor shifts this index.
			m_icon = (GImage)GetChildAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
