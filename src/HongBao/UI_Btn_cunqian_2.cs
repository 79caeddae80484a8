/*
 * Same shape as the other GButton classes here: it caches controller 0, and child 0 as an image.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_cunqian_2 : GButton
	{
		public const string URL = "ui://4e681sndjzl83n";
		public Controller c_button;
		public GImage m_icon;

		public static UI_Btn_cunqian_2 CreateInstance()
		{
			return (UI_Btn_cunqian_2)UIPackage.CreateObject("红包", "Btn_cunqian_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Runs before the lookups because the children do not exist until the base parses the
			// layout.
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
