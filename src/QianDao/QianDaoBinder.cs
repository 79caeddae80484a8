/*
 * Registers the four QianDao classes with FairyGUI. UI_SignInUI casts its child to UI_SignInCom,
 * so this must run before that screen is created.
 */
using FairyGUI;

namespace QianDao
{
	public class QianDaoBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(UI_SignInCom.URL, typeof(UI_SignInCom));
			UIObjectFactory.SetPackageItemExtension(UI_SignInUI.URL, typeof(UI_SignInUI));
			UIObjectFactory.SetPackageItemExtension(UI_Com_qiandao_item.URL, typeof(UI_Com_qiandao_item));
			UIObjectFactory.SetPackageItemExtension(UI_Com_qiandao_seven.URL, typeof(UI_Com_qiandao_seven));
		}
	}
}
