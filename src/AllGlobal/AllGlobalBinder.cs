/*
 * Registers each generated component class of the AllGlobal package with the UI toolkit's object
 * factory, keyed by that class's URL constant. After BindAll has run, the toolkit builds the
 * registered subclass for an item with a matching URL, whether the item comes from
 * UIPackage.CreateObject or is a child inside another component. That subclass's ConstructFromXML
 * then stores its children in typed fields. The CreateInstance helpers cast the factory result to
 * their own type, so they depend on this registration having happened first.
 */
using FairyGUI;
using UnityEngine;

namespace AllGlobal
{
	/// <summary>
	/// Maps package item URLs to this package's classes, so the UI toolkit builds those classes instead
	/// of plain components.
	/// </summary>
	public class AllGlobalBinder
	{
		/// <summary>
		/// Call this once at startup, before any AllGlobal component is created. An item built
		/// before its URL is registered comes out as a plain GButton or GComponent, and the casts
		/// in CreateInstance or in a parent's ConstructFromXML then throw InvalidCastException.
		/// Each call only stores a mapping, so the calls can run in any order as long as all of
		/// them finish before the first creation.
		/// </summary>
		public static void BindAll()
		{
			// Each line pairs a URL constant with the type declared alongside it. A new component
			// class needs its own line here, or it will never be built as that class.
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Music.URL, typeof(UI_Btn_Music));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_xz.URL, typeof(UI_Btn_xz));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Lv_2.URL, typeof(UI_Btn_Lv_2));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_5.URL, typeof(UI_Btn_Huang_5));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Left.URL, typeof(UI_Btn_Left));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Add.URL, typeof(UI_Btn_Add));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_8.URL, typeof(UI_Btn_Huang_8));
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBar3.URL, typeof(UI_ProgressBar3));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_miian_bottom_1.URL, typeof(UI_Btn_miian_bottom_1));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_miian_bottom.URL, typeof(UI_Btn_miian_bottom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_inAchievement.URL, typeof(UI_Btn_inAchievement));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_1.URL, typeof(UI_Btn_Huang_1));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Redpaper.URL, typeof(UI_Btn_Redpaper));
			UIObjectFactory.SetPackageItemExtension(UI_Offline_Btn_Close.URL, typeof(UI_Offline_Btn_Close));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Tixian_1.URL, typeof(UI_Btn_Tixian_1));
			// UI_AutoCloseTipUI derives from GComponent, not GButton; the factory takes any such
			// subclass, so it registers the same way as the buttons.
			UIObjectFactory.SetPackageItemExtension(UI_AutoCloseTipUI.URL, typeof(UI_AutoCloseTipUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Right.URL, typeof(UI_Btn_Right));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_inArmoury_1.URL, typeof(UI_Btn_inArmoury_1));
			UIObjectFactory.SetPackageItemExtension(UI_TestAdUI.URL, typeof(UI_TestAdUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_close_2.URL, typeof(UI_Btn_close_2));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Home.URL, typeof(UI_Btn_Home));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_4.URL, typeof(UI_Btn_Huang_4));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_sign.URL, typeof(UI_Btn_sign));
			UIObjectFactory.SetPackageItemExtension(UI_Com_tixian_an.URL, typeof(UI_Com_tixian_an));
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBar4.URL, typeof(UI_ProgressBar4));
			UIObjectFactory.SetPackageItemExtension(UI_Click.URL, typeof(UI_Click));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Hui_1.URL, typeof(UI_Btn_Hui_1));
			UIObjectFactory.SetPackageItemExtension(UI_WaitLoginUI.URL, typeof(UI_WaitLoginUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_xz_2.URL, typeof(UI_Btn_xz_2));
			UIObjectFactory.SetPackageItemExtension(UI_guanggaoUI.URL, typeof(UI_guanggaoUI));
			// UI_Btn_Tixian casts its first child to UI_Com_tixian, so the UI_Com_tixian
			// registration further down must also be in place before such a button is built.
			// Because all registrations come before any creation, the order of these two lines
			// does not matter.
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Tixian.URL, typeof(UI_Btn_Tixian));
			UIObjectFactory.SetPackageItemExtension(UI_Tips_Com.URL, typeof(UI_Tips_Com));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Hui_2.URL, typeof(UI_Btn_Hui_2));
			UIObjectFactory.SetPackageItemExtension(UI_WaitControlUI.URL, typeof(UI_WaitControlUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_close.URL, typeof(UI_Btn_close));
			UIObjectFactory.SetPackageItemExtension(UI_Com_icon_bz.URL, typeof(UI_Com_icon_bz));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_inArmoury.URL, typeof(UI_Btn_inArmoury));
			UIObjectFactory.SetPackageItemExtension(UI_Com_inArmoury_1.URL, typeof(UI_Com_inArmoury_1));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Set.URL, typeof(UI_Btn_Set));
			UIObjectFactory.SetPackageItemExtension(UI_Com_wuqi_an.URL, typeof(UI_Com_wuqi_an));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_6.URL, typeof(UI_Btn_Huang_6));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_7.URL, typeof(UI_Btn_Huang_7));
			UIObjectFactory.SetPackageItemExtension(UI_uav_unlock_progressBar.URL, typeof(UI_uav_unlock_progressBar));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Lv_1.URL, typeof(UI_Btn_Lv_1));
			UIObjectFactory.SetPackageItemExtension(UI_Com_wuqi_bottom.URL, typeof(UI_Com_wuqi_bottom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Jujue.URL, typeof(UI_Btn_Jujue));
			UIObjectFactory.SetPackageItemExtension(UI_Drone_Uplevel_Com.URL, typeof(UI_Drone_Uplevel_Com));
			UIObjectFactory.SetPackageItemExtension(UI_WaitUI.URL, typeof(UI_WaitUI));
			UIObjectFactory.SetPackageItemExtension(UI_Com_icon.URL, typeof(UI_Com_icon));
			UIObjectFactory.SetPackageItemExtension(UI_Test_Button.URL, typeof(UI_Test_Button));
			UIObjectFactory.SetPackageItemExtension(UI_Com_inArmoury.URL, typeof(UI_Com_inArmoury));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_2.URL, typeof(UI_Btn_Huang_2));
			UIObjectFactory.SetPackageItemExtension(UI_GoldBarCom.URL, typeof(UI_GoldBarCom));
			UIObjectFactory.SetPackageItemExtension(UI_Com_tixian.URL, typeof(UI_Com_tixian));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_9.URL, typeof(UI_Btn_Huang_9));
		}
	}
}
