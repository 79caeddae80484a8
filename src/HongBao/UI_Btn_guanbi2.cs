/*
 * GButton subclass with the usual controller and icon fields, bound by index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_guanbi2 : GButton
	{
		public const string URL = "ui://4e681sndjzl83k";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_guanbi2 CreateInstance()
		{
			// The cast to this type relies on the registration made in HongBaoBinder.BindAll.
			return (UI_Btn_guanbi2)UIPackage.CreateObject("红包", "Btn_guanbi2");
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
