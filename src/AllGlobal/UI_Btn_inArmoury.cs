using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_inArmoury
	//------------------------------------------------------------------
	public class UI_Btn_inArmoury : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt601e";

		public FairyGUI.Controller c_button;
		public UI_Com_inArmoury m_icon;


		public static UI_Btn_inArmoury CreateInstance()
		{
			return (UI_Btn_inArmoury)UIPackage.CreateObject("AllGlobal","Btn_inArmoury");
		}

	public UI_Btn_inArmoury()
	{
	}

	/// <summary>
	/// Child 0 must be a Com_inArmoury instance, because the typed cast fails for any other kind of
	/// component.
	/// </summary>
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// This child is itself a generated component, so its own ConstructFromXML has already
		// bound m_hot by the time this field is set.
		m_icon = (UI_Com_inArmoury)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
