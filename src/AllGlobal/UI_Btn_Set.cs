/*
 * Button subclass for Btn_Set that binds an icon image at child 0 and a second image at child 1
 * into m_hot.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Set : GButton
	{
		public const string URL = "ui://76o4yqjuyy3o51";

		public Controller c_button;
		public GImage m_icon;
		public GImage m_hot;
		public static UI_Btn_Set CreateInstance()
		{
			return (UI_Btn_Set)UIPackage.CreateObject("AllGlobal", "Btn_Set");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction builds the children first; GetChildAt called before it would find
			// none.
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			m_hot = (GImage)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
