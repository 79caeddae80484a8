/*
 * Wraps a component and binds two text fields and a group by position once FairyGUI has built it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class UI_com_ss : GComponent
	{
		public const string URL = "ui://4kdmt77oia7j5m";

		public GTextField m_ss_title;
		public GTextField m_levelStr;
		public GGroup m_com_ss;
		public static UI_com_ss CreateInstance()
		{
			return (UI_com_ss)UIPackage.CreateObject("枪械库","com_ss");
		}

		public UI_com_ss()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 are skipped. A reordered layout in the editor makes these casts
			// throw.
			m_ss_title = (GTextField)GetChildAt(2);
			m_levelStr = (GTextField)GetChildAt(3);
			m_com_ss = (GGroup)GetChildAt(4);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
