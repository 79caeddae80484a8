/*
 * Button class caching controller 0 and an icon image; unlike every other button here, its icon is
 * child 1, not child 0.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_agree : GButton
	{
		public const string URL = "ui://4e681sndqmgi10";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_agree CreateInstance()
		{
			return (UI_Btn_agree)UIPackage.CreateObject("红包", "Btn_agree");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			// Index 1 must hold an image in the layout, or this cast throws.
			m_icon = (GImage)GetChildAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);

			base.Dispose();
		}
	}
}
