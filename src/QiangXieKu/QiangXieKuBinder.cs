/*
 * Registers component classes with FairyGUI's UIObjectFactory. Each class is paired with the
 * package item URL it exposes as a static URL member, so objects FairyGUI builds from those
 * package items are created as these classes. BindAll keeps no state and only affects objects
 * created after it runs, so it must be called before any UI from this package is instantiated.
 */
using FairyGUI;
using UnityEngine;

namespace QiangXieKu
{
    public class QiangXieKuBinder
    {
        /// <summary>
        /// Each line pairs one class's own URL with that class, so a new component in this package
        /// needs one more line of the same form here.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(UI_Button1.URL, typeof(UI_Button1));
            UIObjectFactory.SetPackageItemExtension(UI_Button2.URL, typeof(UI_Button2));
            UIObjectFactory.SetPackageItemExtension(UI_ArmouryMainUI.URL, typeof(UI_ArmouryMainUI));
            UIObjectFactory.SetPackageItemExtension(UI_com_ss.URL, typeof(UI_com_ss));
            UIObjectFactory.SetPackageItemExtension(UI_Com_hl.URL, typeof(UI_Com_hl));
            UIObjectFactory.SetPackageItemExtension(UI_ProgressBar_lv.URL, typeof(UI_ProgressBar_lv));
            UIObjectFactory.SetPackageItemExtension(UI_Com_miaoshu_2.URL, typeof(UI_Com_miaoshu_2));
            UIObjectFactory.SetPackageItemExtension(UI_com_gun_name.URL, typeof(UI_com_gun_name));
            UIObjectFactory.SetPackageItemExtension(UI_Button3.URL, typeof(UI_Button3));
            UIObjectFactory.SetPackageItemExtension(UI_Com_guazhui.URL, typeof(UI_Com_guazhui));
            UIObjectFactory.SetPackageItemExtension(UI_Com_miaoshu_1.URL, typeof(UI_Com_miaoshu_1));
            UIObjectFactory.SetPackageItemExtension(UI_ArmouryMainCom.URL, typeof(UI_ArmouryMainCom));
            UIObjectFactory.SetPackageItemExtension(UI_Com_miaoshu_3.URL, typeof(UI_Com_miaoshu_3));
            UIObjectFactory.SetPackageItemExtension(UI_com_dl.URL, typeof(UI_com_dl));
            UIObjectFactory.SetPackageItemExtension(UI_ProgressBar2.URL, typeof(UI_ProgressBar2));
            UIObjectFactory.SetPackageItemExtension(UI_ProgressBar_zi.URL, typeof(UI_ProgressBar_zi));
            UIObjectFactory.SetPackageItemExtension(UI_Com_ca_list.URL, typeof(UI_Com_ca_list));
            UIObjectFactory.SetPackageItemExtension(UI_Com_choice_item.URL, typeof(UI_Com_choice_item));
            UIObjectFactory.SetPackageItemExtension(UI_ProgressBar_hong.URL, typeof(UI_ProgressBar_hong));
        }
    }
}
