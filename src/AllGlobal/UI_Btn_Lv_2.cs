/*
 * Button subclass for Btn_Lv_2 that adds a bulb image at child 2 to the image and icon loader
 * layout of Btn_Lv_1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Lv_2 : GButton
	{
		public const string URL = "ui://76o4yqjuwmrb1u";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;
		public GImage m_bulb;
		public static UI_Btn_Lv_2 CreateInstance()
		{
			return (UI_Btn_Lv_2)UIPackage.CreateObject("AllGlobal", "Btn_Lv_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			// Index 2 must be an image in the package, or this cast throws during construction.
			m_bulb = (GImage)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
