/*
 * Creates the Com_tx_head_mask component of package 红包 and binds child 1 as a GLoader, which
 * UI_Com_tx_head reaches through m_head.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_Com_tx_head_mask : GComponent
	{
		public const string URL = "ui://4e681sndx8c1g";
		public GLoader m_loader;

		public static UI_Com_tx_head_mask CreateInstance()
		{
			return (UI_Com_tx_head_mask)UIPackage.CreateObject("红包", "Com_tx_head_mask");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_loader = (GLoader)GetChildAt(1);
		}
	}
}
