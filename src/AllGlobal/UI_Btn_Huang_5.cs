/*
 * Button subclass for Btn_Huang_5 that exposes an image, an icon loader, a title text and a bulb
 * image in child order 0 to 3.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Huang_5 : GButton
	{
		public const string URL = "ui://76o4yqjuz1035n";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;
		public GTextField m_title;
		public GImage m_bulb;
		public static UI_Btn_Huang_5 CreateInstance()
		{
			return (UI_Btn_Huang_5)UIPackage.CreateObject("AllGlobal", "Btn_Huang_5");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			// Here the title is at index 2 and the bulb at 3. Btn_Huang_6 stores the same two
			// children in the opposite order, so these indices cannot be copied between the two
			// classes.
			m_title = (GTextField)GetChildAt(2);
			m_bulb = (GImage)GetChildAt(3);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
