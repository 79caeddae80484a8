using FairyGUI;

namespace QianDao
{
	public class QianDaoBinder
	{
		/// <summary>
		/// Must run before any of these items is created, or the package yields plain components
		/// and the typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension("ui://4cce81atjqzyj", typeof(UI_SignInCom));
			UIObjectFactory.SetPackageItemExtension("ui://4cce81atjqzyi", typeof(UI_SignInUI));
			UIObjectFactory.SetPackageItemExtension("ui://4cce81atwmrbw", typeof(UI_Com_qiandao_item));
			UIObjectFactory.SetPackageItemExtension("ui://4cce81atwmrby", typeof(UI_Com_qiandao_seven));
		}
	}
}
