using FairyGUI;
using UnityEngine;

namespace QiangXieKu
{
    public class QiangXieKuBinder
    {
        /// <summary>
        /// Must run before any item of this package is created. Items built earlier keep their base
        /// FairyGUI types, and the casts in CreateInstance and ConstructFromXML then fail. The
        /// order of the calls inside does not matter, since each one maps a single URL to a single
        /// class.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(UI_Button1.URL, typeof(UI_Button1));
            UIObjectFactory.SetPackageItemExtension(UI_Button2.URL, typeof(UI_Button2));
            UIObjectFactory.SetPackageItemExtension(UI_ArmouryMainUI.URL, typeof(UI_ArmouryMainUI));
            // Literal URLs must match the package items exactly. A mistyped URL leaves that item
            // on its base type, and no error is raised here.
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77oia7j5m", typeof(UI_com_ss));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77oia7j5k", typeof(UI_Com_hl));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77owmrbh", typeof(UI_ProgressBar_lv));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77owmrbl", typeof(UI_Com_miaoshu_2));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77oprzx2k", typeof(UI_com_gun_name));
            UIObjectFactory.SetPackageItemExtension(UI_Button3.URL, typeof(UI_Button3));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77ovqsi5e", typeof(UI_Com_guazhui));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77oz1033o", typeof(UI_Com_miaoshu_1));
            UIObjectFactory.SetPackageItemExtension(UI_ArmouryMainCom.URL, typeof(UI_ArmouryMainCom));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77oz1033p", typeof(UI_Com_miaoshu_3));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77oia7j5l", typeof(UI_com_dl));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77owmrb19", typeof(UI_ProgressBar2));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77oz1033m", typeof(UI_ProgressBar_zi));
            UIObjectFactory.SetPackageItemExtension(UI_Com_ca_list.URL, typeof(UI_Com_ca_list));
            UIObjectFactory.SetPackageItemExtension(UI_Com_choice_item.URL, typeof(UI_Com_choice_item));
            UIObjectFactory.SetPackageItemExtension("ui://4kdmt77oz1033n", typeof(UI_ProgressBar_hong));
        }
    }
}
