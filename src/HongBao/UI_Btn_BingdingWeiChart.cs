/*
 * Plain component, not a button, whose only field is the text field at child 0. It is bound after
 * the base parses the layout, and a first child that is not text makes the cast throw.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_BingdingWeiChart : GComponent
	{
		public const string URL = "ui://4e681sndh98t2q";
		public GTextField m_title;

		public static UI_Btn_BingdingWeiChart CreateInstance()
		{
			return (UI_Btn_BingdingWeiChart)UIPackage.CreateObject("红包", "Btn_BingdingWeiChart");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);

			base.Dispose();
		}
	}
}
