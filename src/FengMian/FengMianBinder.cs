/*
 * Registers three FengMian classes with FairyGUI, so objects created from their package URLs are
 * built as these subclasses.
 */
using FairyGUI;

namespace FengMian {
	public class FengMianBinder {
		public static void BindAll() {
		UIObjectFactory.SetPackageItemExtension(UI_Btn_login.URL, typeof(UI_Btn_login));
		UIObjectFactory.SetPackageItemExtension(UI_ProgressBar1.URL, typeof(UI_ProgressBar1));
		UIObjectFactory.SetPackageItemExtension(UI_CoverUI.URL, typeof(UI_CoverUI));
		}
	}
}
