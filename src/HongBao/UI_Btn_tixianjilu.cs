/*
 * Button class that caches controller 0 and the image at child 0 once the base class has built the
 * children from the package layout.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_tixianjilu : GButton
	{
		public const string URL = "ui://4e681sndqmgio";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_tixianjilu CreateInstance()
		{
			return (UI_Btn_tixianjilu)UIPackage.CreateObject("红包", "Btn_tixianjilu");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Only the first controller is read.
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
