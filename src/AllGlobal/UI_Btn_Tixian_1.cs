/*
 * Button subclass for Btn_Tixian_1 that binds its first controller and an image at child 0 after
 * construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Tixian_1 : GButton
	{
		public const string URL = "ui://76o4yqjuu4kf57";

		public Controller c_button;
		public GImage m_icon;
		public static UI_Btn_Tixian_1 CreateInstance()
		{
			// This returns the type only once BindAll has registered URL for it.
			return (UI_Btn_Tixian_1)UIPackage.CreateObject("AllGlobal", "Btn_Tixian_1");
		}

		public override void ConstructFromXML(XML xml)
		{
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
