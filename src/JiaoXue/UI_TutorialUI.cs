/*
 * Wraps the tutorial overlay and binds a mask, three buttons, placeholder graphs, a test graph and
 * text, and an entry transition to fields after FairyGUI builds it. Callers can use these fields
 * only after creation, because ConstructFromXML fills them.
 */
using FairyGUI;
using FairyGUI.Utils;
using AllGlobal;

namespace JiaoXue
{
	public class UI_TutorialUI : GComponent
	{
		public const string URL = "ui://3msou9f0ns3d2";

		public GGraph m_mask;
		/// <summary>
		/// JiaoXueBinder does not register UI_Btn_miian_bottom, so its mapping must already be in
		/// place before this component is created.
		/// </summary>
		public UI_Btn_miian_bottom m_btn_update;
		public GGraph m_pos_first_win;
		public UI_Btn_shouxia m_btn_hongbao;
		public UI_Btn_tixian m_btn_tixian;
		public GGraph m_pos_hongbao_tixian;
		public GGraph m_test_btn;
		public GTextField m_test_text;
		public Transition t_IN;
		public static UI_TutorialUI CreateInstance()
		{
			return (UI_TutorialUI)UIPackage.CreateObject("教学","TutorialUI");
		}

		public UI_TutorialUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 are skipped. Indices 2 to 9 must match the editor order, or these
			// casts throw.
			m_mask = (GGraph)GetChildAt(2);
			m_btn_update = (UI_Btn_miian_bottom)GetChildAt(3);
			m_pos_first_win = (GGraph)GetChildAt(4);
			m_btn_hongbao = (UI_Btn_shouxia)GetChildAt(5);
			m_btn_tixian = (UI_Btn_tixian)GetChildAt(6);
			m_pos_hongbao_tixian = (GGraph)GetChildAt(7);
			m_test_btn = (GGraph)GetChildAt(8);
			m_test_text = (GTextField)GetChildAt(9);
			t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
