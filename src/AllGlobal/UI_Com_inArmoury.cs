using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_inArmoury
	//------------------------------------------------------------------
	public class UI_Com_inArmoury : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6014";

		public FairyGUI.GImage m_hot;


		public static UI_Com_inArmoury CreateInstance()
		{
			return (UI_Com_inArmoury)UIPackage.CreateObject("AllGlobal","Com_inArmoury");
		}

	public UI_Com_inArmoury()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Index 0 is left unnamed, and the hot marker is child 1.
		m_hot = (FairyGUI.GImage)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
