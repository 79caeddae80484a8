/*
 * Button class that binds controller 0 and the image at child 0. If a layout change puts something
 * other than an image first, the cast throws during construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_fanhui : GButton
	{
		public const string URL = "ui://4e681sndqmgil";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_fanhui CreateInstance()
		{
			return (UI_Btn_fanhui)UIPackage.CreateObject("红包", "Btn_fanhui");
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
