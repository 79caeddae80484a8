/*
 * Button class whose fields give direct access to its first controller and to the image at child
 * 0, bound once the base class has built the layout.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_cunqian_1 : GButton
	{
		public const string URL = "ui://4e681sndjzl83l";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_cunqian_1 CreateInstance()
		{
			return (UI_Btn_cunqian_1)UIPackage.CreateObject("红包", "Btn_cunqian_1");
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
