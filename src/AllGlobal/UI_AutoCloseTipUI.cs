/*
 * Typed wrapper for the AutoCloseTipUI component that exposes its text field and group once
 * construction has finished.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_AutoCloseTipUI : GComponent
	{
		public const string URL = "ui://76o4yqjuh9wd48";

		public GTextField m_text;
		public GGroup m_tips;

		public static UI_AutoCloseTipUI CreateInstance()
		{
			return (UI_AutoCloseTipUI)UIPackage.CreateObject("AllGlobal", "AutoCloseTipUI");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is not bound. The indices follow the package's child order, so reordering
			// children in the package breaks these casts.
			m_text = (GTextField)GetChildAt(1);
			m_tips = (GGroup)GetChildAt(2);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
