/*
 * Registers the ZhuJieMian wrapper classes with FairyGUI's UIObjectFactory, pairing each class's
 * URL constant with its Type. Once BindAll has run, building one of these package items, whether
 * through UIPackage.CreateObject or as a child inside another component, creates the registered
 * subclass and then calls its ConstructFromXML. The wrappers depend on this: each CreateInstance
 * casts what CreateObject returns, and several ConstructFromXML methods cast children to other
 * types listed here. An unregistered item makes those casts throw InvalidCastException. The method
 * keeps no state of its own.
 */
namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using UnityEngine;

    public class ZhuJieMianBinder
    {
        /// <summary>
        /// Must run before the first of these items is built, because an object created earlier
        /// keeps the base type FairyGUI chose for it and a later registration does not convert it.
        /// Each call adds one independent URL-to-type entry, so the calls can come in any order.
        /// </summary>
        public static void BindAll()
        {
            // Using the class's own URL constant as the key ties each entry to its class; if a URL
            // constant does not match its package item, that item is still built as a base object
            // and the class's casts fail. This overload creates objects from the Type, so each
            // registered class needs a public parameterless constructor, which the wrappers shown
            // here have by declaring none.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_main_level_title.URL, typeof(ZhuJieMian.UI_Com_main_level_title));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_mian_watch_dianchi.URL, typeof(ZhuJieMian.UI_Com_mian_watch_dianchi));
            // UI_TcGunUI casts its child 0 to UI_Offline_Btn_Close and child 1 to
            // UI_TanChuangGunCom. Both are registered further down in this method, so the popup
            // builds correctly only after the whole method has run.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_TcGunUI.URL, typeof(ZhuJieMian.UI_TcGunUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_miaoshu_3.URL, typeof(ZhuJieMian.UI_Com_miaoshu_3));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_wenzi.URL, typeof(ZhuJieMian.UI_Com_wenzi));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_wurenji.URL, typeof(ZhuJieMian.UI_Btn_wurenji));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_mian_hongbao.URL, typeof(ZhuJieMian.UI_Com_mian_hongbao));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ChallengeGetBullet.URL, typeof(ZhuJieMian.UI_ChallengeGetBullet));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_Gun_watch.URL, typeof(ZhuJieMian.UI_Btn_Gun_watch));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_main_Level.URL, typeof(ZhuJieMian.UI_Com_main_Level));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_online.URL, typeof(ZhuJieMian.UI_Btn_online));
            // UI_UnLockPendantUI needs UI_Offline_Btn_Close and UI_TanChuangPendantCom for its two
            // bound children, and the second of these is the last registration in the list.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_UnLockPendantUI.URL, typeof(ZhuJieMian.UI_UnLockPendantUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_miaoshu_2.URL, typeof(ZhuJieMian.UI_Com_miaoshu_2));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_MainUI.URL, typeof(ZhuJieMian.UI_MainUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_level_item.URL, typeof(ZhuJieMian.UI_Com_level_item));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_win_anniuwz_1.URL, typeof(ZhuJieMian.UI_Com_win_anniuwz_1));
            // UI_WurenjiAwardUI casts its child 1 to this type. This type's own child 3 is cast to
            // AllGlobal.UI_Btn_Huang_7, which this method does not register, so the AllGlobal
            // package's classes must also be registered before the award popup is built.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_WurenjiAwardCom.URL, typeof(ZhuJieMian.UI_WurenjiAwardCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_bubbleRedPacket.URL, typeof(ZhuJieMian.UI_Btn_bubbleRedPacket));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_yaokongqi.URL, typeof(ZhuJieMian.UI_Btn_yaokongqi));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ProgressBar_lv.URL, typeof(ZhuJieMian.UI_ProgressBar_lv));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_hongbao2.URL, typeof(ZhuJieMian.UI_Btn_hongbao2));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_main_guanka_title.URL, typeof(ZhuJieMian.UI_Com_main_guanka_title));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ProgressBar_flyer_life.URL, typeof(ZhuJieMian.UI_ProgressBar_flyer_life));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_main_xunzhang.URL, typeof(ZhuJieMian.UI_Com_main_xunzhang));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_GetRewardCom.URL, typeof(ZhuJieMian.UI_GetRewardCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_diren_t.URL, typeof(ZhuJieMian.UI_Com_diren_t));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_BattleWinUI.URL, typeof(ZhuJieMian.UI_BattleWinUI));
            // Its child cast depends on the UI_WurenjiAwardCom entry registered above.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_WurenjiAwardUI.URL, typeof(ZhuJieMian.UI_WurenjiAwardUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_GMUI.URL, typeof(ZhuJieMian.UI_GMUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_NewGunUI.URL, typeof(ZhuJieMian.UI_NewGunUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_mian_watch.URL, typeof(ZhuJieMian.UI_Com_mian_watch));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ChallengeGetBulletCom.URL, typeof(ZhuJieMian.UI_ChallengeGetBulletCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ProgressBar5.URL, typeof(ZhuJieMian.UI_ProgressBar5));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ProgressBar7.URL, typeof(ZhuJieMian.UI_ProgressBar7));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_gold_lixian.URL, typeof(ZhuJieMian.UI_Com_gold_lixian));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Bnt_canrenjujue.URL, typeof(ZhuJieMian.UI_Bnt_canrenjujue));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_PingJiaUI.URL, typeof(ZhuJieMian.UI_PingJiaUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_win_anniuwz_2.URL, typeof(ZhuJieMian.UI_Com_win_anniuwz_2));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_BattleWinCom.URL, typeof(ZhuJieMian.UI_BattleWinCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_GetRewardUI.URL, typeof(ZhuJieMian.UI_GetRewardUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_PingJiaCom.URL, typeof(ZhuJieMian.UI_PingJiaCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_BaotouCom.URL, typeof(ZhuJieMian.UI_BaotouCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_bullet_item.URL, typeof(ZhuJieMian.UI_Com_bullet_item));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_GetMedalUI.URL, typeof(ZhuJieMian.UI_GetMedalUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_LackOfDamageUI.URL, typeof(ZhuJieMian.UI_LackOfDamageUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_Life_bar.URL, typeof(ZhuJieMian.UI_Com_Life_bar));
            // UI_meiriUI casts its child 1 to UI_DayCom, which is registered further down;
            // building it before that entry exists makes the cast throw.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_meiriUI.URL, typeof(ZhuJieMian.UI_meiriUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_diren.URL, typeof(ZhuJieMian.UI_Com_diren));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_MedalUI.URL, typeof(ZhuJieMian.UI_MedalUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_zidanshu.URL, typeof(ZhuJieMian.UI_Com_zidanshu));
            // UI_Offline_Btn_Close is child 0 of both UI_TcGunUI and UI_UnLockPendantUI, and this
            // one entry covers every component that nests it, wherever it appears.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Offline_Btn_Close.URL, typeof(ZhuJieMian.UI_Offline_Btn_Close));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_OfflineCom.URL, typeof(ZhuJieMian.UI_OfflineCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ChoiceUI.URL, typeof(ZhuJieMian.UI_ChoiceUI));
            // Needed for the m_com cast in UI_TcGunUI.ConstructFromXML.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_TanChuangGunCom.URL, typeof(ZhuJieMian.UI_TanChuangGunCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_Choice.URL, typeof(ZhuJieMian.UI_Btn_Choice));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_bullet_1.URL, typeof(ZhuJieMian.UI_Com_bullet_1));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_Cunqianguan.URL, typeof(ZhuJieMian.UI_Btn_Cunqianguan));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_win_anniuwz_1_m.URL, typeof(ZhuJieMian.UI_Com_win_anniuwz_1_m));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_LackOfDamageCom.URL, typeof(ZhuJieMian.UI_LackOfDamageCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_gm.URL, typeof(ZhuJieMian.UI_Btn_gm));
            // Needed for the m_com cast in UI_meiriUI.ConstructFromXML.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_DayCom.URL, typeof(ZhuJieMian.UI_DayCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_miaoshu_1.URL, typeof(ZhuJieMian.UI_Com_miaoshu_1));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_OnlineUI.URL, typeof(ZhuJieMian.UI_OnlineUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_HongYunUI.URL, typeof(ZhuJieMian.UI_HongYunUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_NewGunCom.URL, typeof(ZhuJieMian.UI_NewGunCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ProgressBar_zi.URL, typeof(ZhuJieMian.UI_ProgressBar_zi));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_guanka_list.URL, typeof(ZhuJieMian.UI_Com_guanka_list));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ChoiceCom.URL, typeof(ZhuJieMian.UI_ChoiceCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ProgressBar_hong.URL, typeof(ZhuJieMian.UI_ProgressBar_hong));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_gold.URL, typeof(ZhuJieMian.UI_Com_gold));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ProgressBar1.URL, typeof(ZhuJieMian.UI_ProgressBar1));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_MedalCom.URL, typeof(ZhuJieMian.UI_MedalCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_medal.URL, typeof(ZhuJieMian.UI_Com_medal));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_mingzhonglv.URL, typeof(ZhuJieMian.UI_Com_mingzhonglv));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_main_guanka.URL, typeof(ZhuJieMian.UI_Com_main_guanka));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_ProgressBar6.URL, typeof(ZhuJieMian.UI_ProgressBar6));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_diren_f.URL, typeof(ZhuJieMian.UI_Com_diren_f));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_OnlineCom.URL, typeof(ZhuJieMian.UI_OnlineCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_mian_medal.URL, typeof(ZhuJieMian.UI_Com_mian_medal));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_bullet_2.URL, typeof(ZhuJieMian.UI_Com_bullet_2));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_hongbao_list.URL, typeof(ZhuJieMian.UI_Com_hongbao_list));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_xuanzekuang.URL, typeof(ZhuJieMian.UI_Com_xuanzekuang));
            // UI_WurenjiUI casts its child 1 to UI_WurenjiCom, whose entry is registered a few
            // calls later.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_WurenjiUI.URL, typeof(ZhuJieMian.UI_WurenjiUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_pingjia.URL, typeof(ZhuJieMian.UI_Com_pingjia));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_HongYunCom.URL, typeof(ZhuJieMian.UI_HongYunCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_SetUI.URL, typeof(ZhuJieMian.UI_SetUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_wurenji.URL, typeof(ZhuJieMian.UI_Com_wurenji));
            // UI_WurenjiCom binds child 3 as AllGlobal.UI_Btn_Huang_7, as UI_WurenjiAwardCom does,
            // so it has the same dependency on the AllGlobal registrations.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_WurenjiCom.URL, typeof(ZhuJieMian.UI_WurenjiCom));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_GetHongbaoMark.URL, typeof(ZhuJieMian.UI_Btn_GetHongbaoMark));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_medal.URL, typeof(ZhuJieMian.UI_Btn_medal));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_BattleUI.URL, typeof(ZhuJieMian.UI_BattleUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_Img_Hongbao.URL, typeof(ZhuJieMian.UI_Com_Img_Hongbao));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Btn_hongbao.URL, typeof(ZhuJieMian.UI_Btn_hongbao));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_Com_level_list.URL, typeof(ZhuJieMian.UI_Com_level_list));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_OfflineUI.URL, typeof(ZhuJieMian.UI_OfflineUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_SetCom.URL, typeof(ZhuJieMian.UI_SetCom));
            // UI_TanChuangPendantCom binds AllGlobal.UI_Btn_Huang_2, UI_Btn_close and
            // UI_Btn_Huang_6 children, and none of these is registered here. Any new wrapper class
            // for this package likewise needs its own line in this method, or CreateInstance on it
            // throws.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_TanChuangPendantCom.URL, typeof(ZhuJieMian.UI_TanChuangPendantCom));
        }
    }
}
