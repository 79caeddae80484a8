using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_ProgressBar3
	//------------------------------------------------------------------
	public class UI_ProgressBar3 : FairyGUI.GProgressBar
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuod264e";

		public FairyGUI.GLoader m_icon_bg;
		public FairyGUI.GLoader m_bar;


		public static UI_ProgressBar3 CreateInstance()
		{
			return (UI_ProgressBar3)UIPackage.CreateObject("AllGlobal","ProgressBar3");
		}

	public UI_ProgressBar3()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// These two loaders are the only children, bound in order as background and then bar.
		m_icon_bg = (FairyGUI.GLoader)GetChildAt(0);
		m_bar = (FairyGUI.GLoader)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
