/*
 * Outer window class that wraps UI_ActivityInfoCom and keeps its in and out transitions, looked up
 * by index after the base class builds the children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
	public class UI_ActivityInfoUI : GComponent
	{
		public const string URL = "ui://4e681sndjqzy0";
		public UI_ActivityInfoCom m_com;
		public Transition t_IN;
		public Transition t_OUT;

		public static UI_ActivityInfoUI CreateInstance()
		{
			return (UI_ActivityInfoUI)UIPackage.CreateObject("红包", "ActivityInfoUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This cast works only after HongBaoBinder.BindAll has registered UI_ActivityInfoCom.
			m_com = (UI_ActivityInfoCom)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);

			base.Dispose();
		}
	}
}
