/*
 * Wraps a component and exposes an image and a name text field, bound when FairyGUI builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class UI_com_gun_name : GComponent
	{
		public const string URL = "ui://4kdmt77oprzx2k";

		public GImage m_bulb;
		public GTextField m_name;
		public static UI_com_gun_name CreateInstance()
		{
			return (UI_com_gun_name)UIPackage.CreateObject("枪械库","com_gun_name");
		}

		public UI_com_gun_name()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The image and text are the first two children, at indices 0 and 1.
			m_bulb = (GImage)GetChildAt(0);
			m_name = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
