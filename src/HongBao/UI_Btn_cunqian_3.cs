/*
 * Button class for one package item, with a controller field and an image field bound by index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_cunqian_3 : GButton
	{
		public const string URL = "ui://4e681sndjzl83o";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_cunqian_3 CreateInstance()
		{
			// The cast holds only if HongBaoBinder.BindAll registered this type's URL before the
			// call.
			return (UI_Btn_cunqian_3)UIPackage.CreateObject("红包", "Btn_cunqian_3");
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
