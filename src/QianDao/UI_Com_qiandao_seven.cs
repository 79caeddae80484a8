/*
 * Wraps a component with a loader and a title text. UI_SignInCom holds one as its m_sign_seven
 * child.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QianDao
{
	public class UI_Com_qiandao_seven : GComponent
	{
		public const string URL = "ui://4cce81atwmrby";

		public GLoader m_icon;
		public GTextField m_titile;
		public static UI_Com_qiandao_seven CreateInstance()
		{
			return (UI_Com_qiandao_seven)UIPackage.CreateObject("签到","Com_qiandao_seven");
		}

		public UI_Com_qiandao_seven()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 0 is skipped; the loader and title are children 1 and 2.
			m_icon = (GLoader)GetChildAt(1);
			m_titile = (GTextField)GetChildAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
