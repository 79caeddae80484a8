using FairyGUI;
using UnityEngine;

namespace AllGlobal
{
	/// <summary>
	/// Maps package item URLs to the classes below, so the UI toolkit builds those classes instead
	/// of plain components.
	/// </summary>
	public class AllGlobalBinder
	{
		/// <summary>
		/// Call this before any of these components is created. Otherwise CreateObject returns a
		/// plain GComponent or GButton, and the casts in each CreateInstance throw
		/// InvalidCastException.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Music.URL, typeof(UI_Btn_Music));
			// Some items are registered by literal URL rather than a URL constant. The literal
			// must match the item's URL in the package exactly, or that class is never used for
			// the item.
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuyy3o50", typeof(UI_Btn_xz));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Lv_2.URL, typeof(UI_Btn_Lv_2));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_5.URL, typeof(UI_Btn_Huang_5));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Left.URL, typeof(UI_Btn_Left));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Add.URL, typeof(UI_Btn_Add));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_8.URL, typeof(UI_Btn_Huang_8));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuod264e", typeof(UI_ProgressBar3));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuso415j", typeof(UI_Btn_miian_bottom_1));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt6019", typeof(UI_Btn_miian_bottom));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt604", typeof(UI_Btn_inAchievement));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_1.URL, typeof(UI_Btn_Huang_1));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Redpaper.URL, typeof(UI_Btn_Redpaper));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjueglr3bl", typeof(UI_Offline_Btn_Close));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Tixian_1.URL, typeof(UI_Btn_Tixian_1));
			// UI_AutoCloseTipUI is registered here like the buttons, so CreateInstance can cast
			// the created object to it.
			UIObjectFactory.SetPackageItemExtension(UI_AutoCloseTipUI.URL, typeof(UI_AutoCloseTipUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Right.URL, typeof(UI_Btn_Right));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuso415d", typeof(UI_Btn_inArmoury_1));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqif95z", typeof(UI_TestAdUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_close_2.URL, typeof(UI_Btn_close_2));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Home.URL, typeof(UI_Btn_Home));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_4.URL, typeof(UI_Btn_Huang_4));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjup0vv4d", typeof(UI_Btn_sign));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuso415i", typeof(UI_Com_tixian_an));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjug44g4h", typeof(UI_ProgressBar4));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuj5s36c", typeof(UI_Click));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Hui_1.URL, typeof(UI_Btn_Hui_1));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjutyy54q", typeof(UI_WaitLoginUI));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuz1035o", typeof(UI_Btn_xz_2));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjug1x96f", typeof(UI_guanggaoUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Tixian.URL, typeof(UI_Btn_Tixian));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuia7j3bm", typeof(UI_Tips_Com));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Hui_2.URL, typeof(UI_Btn_Hui_2));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuhsv84f", typeof(UI_WaitControlUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_close.URL, typeof(UI_Btn_close));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuyy3o54", typeof(UI_Com_icon_bz));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt601e", typeof(UI_Btn_inArmoury));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuso415e", typeof(UI_Com_inArmoury_1));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Set.URL, typeof(UI_Btn_Set));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt6013", typeof(UI_Com_wuqi_an));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_6.URL, typeof(UI_Btn_Huang_6));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_7.URL, typeof(UI_Btn_Huang_7));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuoi2g6b", typeof(UI_uav_unlock_progressBar));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Lv_1.URL, typeof(UI_Btn_Lv_1));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt6016", typeof(UI_Com_wuqi_bottom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Jujue.URL, typeof(UI_Btn_Jujue));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjueglr3bk", typeof(UI_Drone_Uplevel_Com));
			// Wait, ad and test screens go through the same registration as buttons. A type left
			// out of this list is built as its base component.
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjukuiw0", typeof(UI_WaitUI));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqmgi1g", typeof(UI_Com_icon));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjukuiw1", typeof(UI_Test_Button));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt6014", typeof(UI_Com_inArmoury));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_2.URL, typeof(UI_Btn_Huang_2));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjujj3m3m", typeof(UI_GoldBarCom));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuubrk46", typeof(UI_Com_tixian));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Huang_9.URL, typeof(UI_Btn_Huang_9));
		}
	}
}
