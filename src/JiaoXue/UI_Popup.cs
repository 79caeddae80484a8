/*
 * Wraps a popup whose only bound part is a text field, set once the component is built.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace JiaoXue
{
	public class UI_Popup : GComponent
	{
		public const string URL = "ui://3msou9f0ns3d3";

		public GTextField m_text;
		public static UI_Popup CreateInstance()
		{
			return (UI_Popup)UIPackage.CreateObject("教学","Popup");
		}

		public UI_Popup()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The text is child 1; child 0 is not exposed.
			m_text = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
