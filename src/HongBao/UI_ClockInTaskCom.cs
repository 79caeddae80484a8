/*
 * Binds UI_ClockInTaskCom's children by position, 1 through 5, after the base build. The binding
 * uses indexes rather than names, so reordering children in the package shifts every field. That
 * makes the casts throw or bind the wrong object.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_ClockInTaskCom : GComponent
	{
		public const string URL = "ui://4e681sndx8c14";
		public GTextField m_finishTip;
		public GGroup m_dakajindu;
		public GTextField m_dayCount;
		public GTextField m_text1;
		public UI_Com_daka m_daka;

		public static UI_ClockInTaskCom CreateInstance()
		{
			return (UI_ClockInTaskCom)UIPackage.CreateObject("红包", "ClockInTaskCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_finishTip = (GTextField)GetChildAt(1);
			m_dakajindu = (GGroup)GetChildAt(2);
			m_dayCount = (GTextField)GetChildAt(3);
			m_text1 = (GTextField)GetChildAt(4);
			m_daka = (UI_Com_daka)GetChildAt(5);
		}
	}
}
