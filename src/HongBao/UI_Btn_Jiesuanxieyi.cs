/*
 * Plain component, not a button, holding a single image field read from child 0 after the base
 * builds the children; Dispose calls RemoveObserver on the default NotificationCenter first.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_Btn_Jiesuanxieyi : GComponent
	{
		public const string URL = "ui://4e681sndh98t2r";
		public GImage m_agreement;

		public static UI_Btn_Jiesuanxieyi CreateInstance()
		{
			return (UI_Btn_Jiesuanxieyi)UIPackage.CreateObject("红包", "Btn_Jiesuanxieyi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_agreement = (GImage)GetChildAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);

			base.Dispose();
		}
	}
}
