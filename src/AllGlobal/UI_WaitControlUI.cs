using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_WaitControlUI
	//------------------------------------------------------------------
	public class UI_WaitControlUI : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuhsv84f";


		public static UI_WaitControlUI CreateInstance()
		{
			return (UI_WaitControlUI)UIPackage.CreateObject("AllGlobal","WaitControlUI");
		}

	public UI_WaitControlUI()
	{
	}

	/// <summary>
	/// Nothing is bound here, so this panel is used only as a whole.
	/// </summary>
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
