using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_inAchievement
	//------------------------------------------------------------------
	public class UI_Btn_inAchievement : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package. It must stay in step with the
		/// package, because CreateInstance and any extension registered for this address depend on
		/// it.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt604";

		public FairyGUI.Controller c_button;
		public FairyGUI.GImage m_icon;
		public FairyGUI.GImage m_hot;


		/// <summary>
		/// The cast works only if the AllGlobal package is loaded and this class is registered as
		/// the extension for URL. Otherwise the created object is a plain GButton and the cast
		/// throws.
		/// </summary>
		public static UI_Btn_inAchievement CreateInstance()
		{
			return (UI_Btn_inAchievement)UIPackage.CreateObject("AllGlobal","Btn_inAchievement");
		}

	public UI_Btn_inAchievement()
	{
	}

	/// <summary>
	/// Children and controllers are bound by position in the editor's display order, not by name.
	/// Reordering the children in the package without regenerating sends each field to the wrong
	/// child, or makes a cast throw InvalidCastException.
	/// </summary>
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Controller 0 holds the button's visual states.
		c_button = GetControllerAt(0);
		m_icon = (FairyGUI.GImage)GetChildAt(0);
		m_hot = (FairyGUI.GImage)GetChildAt(1);
	}

		/// <summary>
		/// The observer is removed before base.Dispose, so no notification can reach this object
		/// while it is being torn down. Every Dispose in this package keeps this same order.
		/// </summary>
		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
