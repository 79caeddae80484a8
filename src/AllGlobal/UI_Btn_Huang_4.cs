/*
 * Button subclass for Btn_Huang_4 that stores its controller, a background image at child 0 and an
 * icon loader at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Huang_4 : GButton
	{
		public const string URL = "ui://76o4yqjuyy3o52";

		public Controller c_button;
		public GImage m_1;
		public GLoader m_icon;
		public static UI_Btn_Huang_4 CreateInstance()
		{
			// This yields the type only once BindAll has registered URL; otherwise the factory
			// builds a plain GButton and the cast fails.
			return (UI_Btn_Huang_4)UIPackage.CreateObject("AllGlobal", "Btn_Huang_4");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_1 = (GImage)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
