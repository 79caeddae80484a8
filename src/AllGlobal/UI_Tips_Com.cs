using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Tips_Com
	//------------------------------------------------------------------
	public class UI_Tips_Com : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuia7j3bm";

		public FairyGUI.GTextField m_title;
		public FairyGUI.GTextField m_des_1;
		public FairyGUI.Transition t_show;


		public static UI_Tips_Com CreateInstance()
		{
			return (UI_Tips_Com)UIPackage.CreateObject("AllGlobal","Tips_Com");
		}

	public UI_Tips_Com()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Child 0 is unnamed, and the title text starts at index 1.
		m_title = (FairyGUI.GTextField)GetChildAt(1);
		m_des_1 = (FairyGUI.GTextField)GetChildAt(2);
		t_show = GetTransitionAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
