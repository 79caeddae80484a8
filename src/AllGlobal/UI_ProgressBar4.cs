using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_ProgressBar4
	//------------------------------------------------------------------
	public class UI_ProgressBar4 : FairyGUI.GProgressBar
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjug44g4h";

		public UI_ProgressBar3 m_child;


		public static UI_ProgressBar4 CreateInstance()
		{
			return (UI_ProgressBar4)UIPackage.CreateObject("AllGlobal","ProgressBar4");
		}

	public UI_ProgressBar4()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Child 0 is a nested ProgressBar3, so its loaders are reached through m_child.
		m_child = (UI_ProgressBar3)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
