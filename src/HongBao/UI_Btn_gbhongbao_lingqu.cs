/*
 * Button class binding controller 0, and its first child as an image.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_gbhongbao_lingqu : GButton
	{
		public const string URL = "ui://4e681sndui5k46";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_gbhongbao_lingqu CreateInstance()
		{
			return (UI_Btn_gbhongbao_lingqu)UIPackage.CreateObject("红包", "Btn_gbhongbao_lingqu");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Throws InvalidCastException if the layout's first child is not an image, so the
			// child order in the package must stay fixed.
			m_icon = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);

			base.Dispose();
		}
	}
}
