/*
 * Exposes the child at position 1 as a UI_ClockInTaskCom; the cast works only if that child is
 * built as that class.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_ClockInTaskUI : GComponent
	{
		public const string URL = "ui://4e681sndx8c15";
		public UI_ClockInTaskCom m_com;

		public static UI_ClockInTaskUI CreateInstance()
		{
			return (UI_ClockInTaskUI)UIPackage.CreateObject("红包", "ClockInTaskUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_ClockInTaskCom)GetChildAt(1);
		}
	}
}
