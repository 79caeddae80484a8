using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_WaitUI
	//------------------------------------------------------------------
	public class UI_WaitUI : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjukuiw0";


		public static UI_WaitUI CreateInstance()
		{
			return (UI_WaitUI)UIPackage.CreateObject("AllGlobal","WaitUI");
		}

	public UI_WaitUI()
	{
	}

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
