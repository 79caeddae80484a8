/*
 * Wraps the sign-in panel body. It binds an image, a list, a UI_Com_qiandao_seven, a back button,
 * two buttons of the same type and an entry transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using AllGlobal;

namespace QianDao
{
	public class UI_SignInCom : GComponent
	{
		public const string URL = "ui://4cce81atjqzyj";

		public GImage m_1;
		public GList m_sign_list;
		public UI_Com_qiandao_seven m_sign_seven;
		/// <summary>
		/// QianDaoBinder does not register UI_Btn_close or UI_Btn_Lv_2. Their mappings must exist
		/// before creation, or these casts fail.
		/// </summary>
		public UI_Btn_close m_btn_back;
		public UI_Btn_Lv_2 m_btn_sign;
		public UI_Btn_Lv_2 m_btn_signed;
		public Transition t_IN;
		public static UI_SignInCom CreateInstance()
		{
			return (UI_SignInCom)UIPackage.CreateObject("签到","SignInCom");
		}

		public UI_SignInCom()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_1 = (GImage)GetChildAt(0);
			// Children 1 to 4 are skipped, so the list is at index 5.
			m_sign_list = (GList)GetChildAt(5);
			m_sign_seven = (UI_Com_qiandao_seven)GetChildAt(6);
			m_btn_back = (UI_Btn_close)GetChildAt(7);
			m_btn_sign = (UI_Btn_Lv_2)GetChildAt(8);
			m_btn_signed = (UI_Btn_Lv_2)GetChildAt(9);
			t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
