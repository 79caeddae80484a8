/*
 * Button subclass for Btn_Tixian whose first child is itself a UI_Com_tixian component rather than
 * a plain image.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_Btn_Tixian : GButton
	{
		public const string URL = "ui://76o4yqjuubrk47";

		public Controller c_button;
		public UI_Com_tixian m_icon;
		public static UI_Btn_Tixian CreateInstance()
		{
			return (UI_Btn_Tixian)UIPackage.CreateObject("AllGlobal", "Btn_Tixian");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// This cast succeeds only if BindAll registered UI_Com_tixian before this button was
			// built; otherwise the child is a plain component.
			m_icon = (UI_Com_tixian)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
