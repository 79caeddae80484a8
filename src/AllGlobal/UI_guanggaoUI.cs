using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_guanggaoUI
	//------------------------------------------------------------------
	public class UI_guanggaoUI : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjug1x96f";


		public static UI_guanggaoUI CreateInstance()
		{
			return (UI_guanggaoUI)UIPackage.CreateObject("AllGlobal","guanggaoUI");
		}

	public UI_guanggaoUI()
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
