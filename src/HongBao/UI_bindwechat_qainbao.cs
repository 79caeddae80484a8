/*
 * Creates the bindwechat_qainbao button of package 红包 and binds child 1, which is a text field
 * despite its m_btn_ name; UI_minemoney_1 holds it as m_btn_bindwechat.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_bindwechat_qainbao : GButton
	{
		public const string URL = "ui://4e681sndx8c11";
		public GTextField m_btn_bindwechat;

		public static UI_bindwechat_qainbao CreateInstance()
		{
			return (UI_bindwechat_qainbao)UIPackage.CreateObject("红包", "bindwechat_qainbao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_btn_bindwechat = (GTextField)GetChildAt(1);
		}
	}
}
