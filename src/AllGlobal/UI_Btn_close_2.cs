/*
 * Button subclass for Btn_close_2 with the same layout as Btn_close, a controller and an image at
 * child 0, under its own URL.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_close_2 : GButton
	{
		public const string URL = "ui://76o4yqjuot9u59";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_close_2 CreateInstance()
		{
			return (UI_Btn_close_2)UIPackage.CreateObject("AllGlobal", "Btn_close_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Child 0 must be an image in the package, or this cast throws during construction.
			m_icon = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
