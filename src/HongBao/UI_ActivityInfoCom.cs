/*
 * Component class for one package item that exposes a home button and an entry transition once
 * FairyGUI has built its children.
 */
using AllGlobal;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_ActivityInfoCom : GComponent
	{
		public const string URL = "ui://4e681sndjqzy1";
		public UI_Btn_Home m_Btn_home;
		public Transition t_IN;

		public static UI_ActivityInfoCom CreateInstance()
		{
			return (UI_ActivityInfoCom)UIPackage.CreateObject("红包", "ActivityInfoCom");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 1 is the home button's position in the exported layout; reordering the
			// children breaks this cast.
			m_Btn_home = (UI_Btn_Home)GetChildAt(1);
			t_IN = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);

			base.Dispose();
		}
	}
}
