using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_uav_unlock_progressBar
	//------------------------------------------------------------------
	public class UI_uav_unlock_progressBar : FairyGUI.GProgressBar
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuoi2g6b";

		public UI_ProgressBar3 m_child;


		public static UI_uav_unlock_progressBar CreateInstance()
		{
			return (UI_uav_unlock_progressBar)UIPackage.CreateObject("AllGlobal","uav_unlock_progressBar");
		}

	public UI_uav_unlock_progressBar()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// This has the same nested layout as ProgressBar4, with a ProgressBar3 at child 0.
		m_child = (UI_ProgressBar3)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
