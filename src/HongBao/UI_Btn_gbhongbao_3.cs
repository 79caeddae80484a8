/*
 * Button class with a cached controller and icon image, both looked up by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_gbhongbao_3 : GButton
	{
		public const string URL = "ui://4e681sndui5k4a";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_gbhongbao_3 CreateInstance()
		{
			return (UI_Btn_gbhongbao_3)UIPackage.CreateObject("红包", "Btn_gbhongbao_3");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Only controller index 0 is read; any further controllers in the layout are not bound
			// by this class.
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
