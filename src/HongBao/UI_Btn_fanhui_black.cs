/*
 * Button class exposing controller 0, and its first child as an image.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_fanhui_black : GButton
	{
		public const string URL = "ui://4e681sndqmgi16";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_fanhui_black CreateInstance()
		{
			return (UI_Btn_fanhui_black)UIPackage.CreateObject("红包", "Btn_fanhui_black");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_icon = (GImage)GetChildAt(0);
		}

		/// <summary>
		/// Calls RemoveObserver on the default NotificationCenter for this object, then lets the
		/// base class release the display object.
		/// </summary>
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);

			base.Dispose();
		}
	}
}
