/*
 * Button class with an icon at child 0, a title text field at child 1 and controller 0, all bound
 * after the base builds the layout.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_tixian : GButton
	{
		public const string URL = "ui://4e681sndqmgi1e";
		public Controller c_button;
		public GImage m_icon;
		public GTextField m_title;

		public static UI_Btn_tixian CreateInstance()
		{
			return (UI_Btn_tixian)UIPackage.CreateObject("红包", "Btn_tixian");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
		}

		public override void Dispose()
		{
			// Runs before base.Dispose, detaching this object from the default NotificationCenter.
			NotificationCenter.DefaultCenter().RemoveObserver(this);

			base.Dispose();
		}
	}
}
