using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_inArmoury_1
	//------------------------------------------------------------------
	public class UI_Com_inArmoury_1 : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuso415e";

		public FairyGUI.GImage m_hot;


		public static UI_Com_inArmoury_1 CreateInstance()
		{
			return (UI_Com_inArmoury_1)UIPackage.CreateObject("AllGlobal","Com_inArmoury_1");
		}

	public UI_Com_inArmoury_1()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		m_hot = (FairyGUI.GImage)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
