/*
 * Maps four ChengJiu item URLs to their classes in UIObjectFactory, so those items are built as
 * these types; run it before creating any of them.
 */
using FairyGUI;

namespace ChengJiu
{
    public class ChengJiuBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(UI_AchievementUI.URL, typeof(UI_AchievementUI));
            UIObjectFactory.SetPackageItemExtension(UI_Com_list_1.URL, typeof(UI_Com_list_1));
            UIObjectFactory.SetPackageItemExtension(UI_Com_list_2.URL, typeof(UI_Com_list_2));
            UIObjectFactory.SetPackageItemExtension(UI_bkbt.URL, typeof(UI_bkbt));
        }
    }
}
