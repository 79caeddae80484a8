/*
 * Maps four JiaoXue URLs to their wrapper classes. This must run before any of them is created, or
 * their CreateInstance casts fail.
 */
using FairyGUI;

namespace JiaoXue
{
	public class JiaoXueBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(UI_Popup.URL, typeof(UI_Popup));
			UIObjectFactory.SetPackageItemExtension(UI_TutorialUI.URL, typeof(UI_TutorialUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_tixian.URL, typeof(UI_Btn_tixian));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_shouxia.URL, typeof(UI_Btn_shouxia));
		}
	}
}
