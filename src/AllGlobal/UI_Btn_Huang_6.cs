/*
 * Button subclass for Btn_Huang_6 that binds an image, an icon loader, a bulb image and a title
 * text from children 0 to 3.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Huang_6 : GButton
	{
		public const string URL = "ui://76o4yqjuz1035r";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;
		public GImage m_bulb;
		public GTextField m_title;
		public static UI_Btn_Huang_6 CreateInstance()
		{
			return (UI_Btn_Huang_6)UIPackage.CreateObject("AllGlobal", "Btn_Huang_6");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			// The bulb is at index 2 and the title at 3, the reverse of Btn_Huang_5; a type
			// mismatch here throws during construction.
			m_bulb = (GImage)GetChildAt(2);
			m_title = (GTextField)GetChildAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
