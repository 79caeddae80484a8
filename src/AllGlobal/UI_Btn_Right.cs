/*
 * Button subclass for Btn_Right, laid out like Btn_Left: an icon image at child 0, a bulb image at
 * child 1 and its first controller.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Right : GButton
	{
		public const string URL = "ui://76o4yqjuwmrb1q";

		public Controller c_button;
		public GImage m_icon;
		public GImage m_bulb;
		public static UI_Btn_Right CreateInstance()
		{
			return (UI_Btn_Right)UIPackage.CreateObject("AllGlobal", "Btn_Right");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			// Both children are images, so swapping them in the package would not throw but would
			// bind the icon and bulb the wrong way round.
			m_bulb = (GImage)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
