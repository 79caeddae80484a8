/*
 * Creates the Com_tx_head component of package 红包 and binds child 1 as the UI_Com_tx_head_mask
 * that holds the loader.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_Com_tx_head : GComponent
	{
		public const string URL = "ui://4e681sndx8c1f";
		public UI_Com_tx_head_mask m_head;

		public static UI_Com_tx_head CreateInstance()
		{
			return (UI_Com_tx_head)UIPackage.CreateObject("红包", "Com_tx_head");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_head = (UI_Com_tx_head_mask)GetChildAt(1);
		}
	}
}
