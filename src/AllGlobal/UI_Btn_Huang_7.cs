/*
 * Button subclass for Btn_Huang_7 that binds a background image, an icon loader and a title text
 * from its first three children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Huang_7 : GButton
	{
		public const string URL = "ui://76o4yqjuz1035u";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;
		public GTextField m_title;
		public static UI_Btn_Huang_7 CreateInstance()
		{
			return (UI_Btn_Huang_7)UIPackage.CreateObject("AllGlobal", "Btn_Huang_7");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call must come first, since it builds the children that GetChildAt indexes;
			// before it, those indices do not exist.
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
