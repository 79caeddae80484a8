using FairyGUI;

namespace ZhuJieMian
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_BaotouCom
	//------------------------------------------------------------------
	public class UI_BaotouCom : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the 主界面 package.
		/// </summary>
		public const string URL = "ui://4vlrwrmq95lj37";

		public FairyGUI.Transition t_BOOM;


		public static UI_BaotouCom CreateInstance()
		{
			return (UI_BaotouCom)UIPackage.CreateObject("主界面","BaotouCom");
		}

	public UI_BaotouCom()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Transition 0 is the only animation here.
		t_BOOM = GetTransitionAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
