/*
 * Button subclass for Btn_Add that stores its first controller and its first child image after the
 * toolkit builds it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Add : GButton
	{
		public const string URL = "ui://76o4yqjuqt605";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_Add CreateInstance()
		{
			return (UI_Btn_Add)UIPackage.CreateObject("AllGlobal", "Btn_Add");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction runs first because it creates the children and controllers read
			// below.
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
