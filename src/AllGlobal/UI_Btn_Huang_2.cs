/*
 * Button subclass for Btn_Huang_2 that exposes a background image and an icon loader, plus a gold
 * amount text, its group and a bulb image.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Huang_2 : GButton
	{
		public const string URL = "ui://76o4yqjuwmrb1n";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;
		public GTextField m_glod_num;
		public GGroup m_com_gold;
		public GImage m_bulb;
		public static UI_Btn_Huang_2 CreateInstance()
		{
			return (UI_Btn_Huang_2)UIPackage.CreateObject("AllGlobal", "Btn_Huang_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			// Child 2 is not bound. The text field sits at index 3 and the group at 4, so these
			// indices must match the package layout exactly.
			m_glod_num = (GTextField)GetChildAt(3);
			m_com_gold = (GGroup)GetChildAt(4);
			m_bulb = (GImage)GetChildAt(5);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
