/*
 * Button subclass for Btn_Redpaper that exposes an icon image, a background image and a count text
 * field from children 0, 1 and 2.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Redpaper : GButton
	{
		public const string URL = "ui://76o4yqjuqmgi1m";

		public Controller c_button;
		public GImage m_icon;
		public GImage m_bg;
		public GTextField m_redpackCount;
		public static UI_Btn_Redpaper CreateInstance()
		{
			return (UI_Btn_Redpaper)UIPackage.CreateObject("AllGlobal", "Btn_Redpaper");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			m_bg = (GImage)GetChildAt(1);
			// All three children are bound in index order. If the layout is reordered, these casts
			// either throw or bind the wrong image.
			m_redpackCount = (GTextField)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
