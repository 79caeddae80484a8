/*
 * Wraps a component and binds two text fields and a group by position after construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class UI_Com_hl : GComponent
	{
		public const string URL = "ui://4kdmt77oia7j5k";

		public GTextField m_hl_title;
		public GTextField m_levelStr;
		public GGroup m_com_hl;
		public static UI_Com_hl CreateInstance()
		{
			return (UI_Com_hl)UIPackage.CreateObject("枪械库","Com_hl");
		}

		public UI_Com_hl()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 are skipped. UI_com_dl and UI_com_ss use the same layout at indices
			// 2, 3 and 4.
			m_hl_title = (GTextField)GetChildAt(2);
			m_levelStr = (GTextField)GetChildAt(3);
			m_com_hl = (GGroup)GetChildAt(4);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
