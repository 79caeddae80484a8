/*
 * Creates the minemoney_1 panel of package 红包, the widest binding here: eleven children at indexes
 * 1 to 11 plus transition 0. Two children use the custom button classes UI_bindwechat_qainbao and
 * UI_agreement_qianbao, and child 9 is the UI_Com_tx_head chain that ends in a loader.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_minemoney_1 : GComponent
	{
		public const string URL = "ui://4e681sndx8c1z";
		public GButton m_Btn_guanbi;
		public GList m_list;
		public GButton m_btn_txjl;
		public UI_bindwechat_qainbao m_btn_bindwechat;
		public UI_agreement_qianbao m_btn_agree;
		public GButton m_btn_agreement;
		public GButton m_Btn_lingqu;
		public GGraph m_teach_touch;
		public UI_Com_tx_head m_touxiang;
		public GTextField m_Text_hbj;
		public GTextField m_Text_qian;
		public Transition t_Tips;

		public static UI_minemoney_1 CreateInstance()
		{
			return (UI_minemoney_1)UIPackage.CreateObject("红包", "minemoney_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_guanbi = (GButton)GetChildAt(1);
			m_list = (GList)GetChildAt(2);
			m_btn_txjl = (GButton)GetChildAt(3);
			m_btn_bindwechat = (UI_bindwechat_qainbao)GetChildAt(4);
			m_btn_agree = (UI_agreement_qianbao)GetChildAt(5);
			m_btn_agreement = (GButton)GetChildAt(6);
			m_Btn_lingqu = (GButton)GetChildAt(7);
			m_teach_touch = (GGraph)GetChildAt(8);
			m_touxiang = (UI_Com_tx_head)GetChildAt(9);
			m_Text_hbj = (GTextField)GetChildAt(10);
			m_Text_qian = (GTextField)GetChildAt(11);
			// Transitions have their own list, so t_Tips is index 0 although the bound children
			// start at 1.
			t_Tips = GetTransitionAt(0);
		}
	}
}
