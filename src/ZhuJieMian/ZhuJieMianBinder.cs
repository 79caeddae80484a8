namespace ZhuJieMian
{
    using System.Runtime.CompilerServices;
    using FairyGUI;
    using UnityEngine;

    /// <summary>
    /// Maps every resource URL in the package to its binding class so that created objects come
    /// back as those types.
    /// </summary>
    public class ZhuJieMianBinder
    {
        /// <summary>
        /// Must run before any CreateInstance or package creation in this namespace; otherwise
        /// UIPackage.CreateObject returns a plain GComponent and the casts in CreateInstance throw.
        /// </summary>
        public static void BindAll()
        {
            // Each URL here must match the editor resource id exactly; a typo silently leaves that
            // item unextended rather than failing here.
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvkvh3ah", typeof(ZhuJieMian.UI_Com_main_level_title));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqft809f", typeof(ZhuJieMian.UI_Com_mian_watch_dianchi));
            // Classes with a URL constant are registered through it, so the id lives in one place;
            // the rest use inline strings that must be kept in step with their classes by hand.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_TcGunUI.URL, typeof(ZhuJieMian.UI_TcGunUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi88", typeof(ZhuJieMian.UI_Com_miaoshu_3));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi31", typeof(ZhuJieMian.UI_Com_wenzi));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqnvgc39t", typeof(ZhuJieMian.UI_Btn_wurenji));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k5z", typeof(ZhuJieMian.UI_Com_mian_hongbao));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqrz7o7g", typeof(ZhuJieMian.UI_ChallengeGetBullet));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqgkf419", typeof(ZhuJieMian.UI_Btn_Gun_watch));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvkvh3ag", typeof(ZhuJieMian.UI_Com_main_Level));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqmnme6y", typeof(ZhuJieMian.UI_Btn_online));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_UnLockPendantUI.URL, typeof(ZhuJieMian.UI_UnLockPendantUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi85", typeof(ZhuJieMian.UI_Com_miaoshu_2));
            // Main screen binding; nested components such as the popups inside it only get their
            // types if their own entries are also registered.
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy0", typeof(ZhuJieMian.UI_MainUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvkvh3au", typeof(ZhuJieMian.UI_Com_level_item));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqwmrb3j", typeof(ZhuJieMian.UI_Com_win_anniuwz_1));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_WurenjiAwardCom.URL, typeof(ZhuJieMian.UI_WurenjiAwardCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k6b", typeof(ZhuJieMian.UI_Btn_bubbleRedPacket));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqnvgc39u", typeof(ZhuJieMian.UI_Btn_yaokongqi));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqes853bh", typeof(ZhuJieMian.UI_ProgressBar_lv));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqavw78", typeof(ZhuJieMian.UI_Btn_hongbao2));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqft8095", typeof(ZhuJieMian.UI_Com_main_guanka_title));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqnam8n", typeof(ZhuJieMian.UI_ProgressBar_flyer_life));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqmct03bd", typeof(ZhuJieMian.UI_Com_main_xunzhang));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqeglr3bl", typeof(ZhuJieMian.UI_GetRewardCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqhzsa3av", typeof(ZhuJieMian.UI_Com_diren_t));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy2", typeof(ZhuJieMian.UI_BattleWinUI));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_WurenjiAwardUI.URL, typeof(ZhuJieMian.UI_WurenjiAwardUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqft654a", typeof(ZhuJieMian.UI_GMUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy4", typeof(ZhuJieMian.UI_NewGunUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqt60z", typeof(ZhuJieMian.UI_Com_mian_watch));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqrz7o7h", typeof(ZhuJieMian.UI_ChallengeGetBulletCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k61", typeof(ZhuJieMian.UI_ProgressBar5));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqmct03bf", typeof(ZhuJieMian.UI_ProgressBar7));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqz1037r", typeof(ZhuJieMian.UI_Com_gold_lixian));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqrvjd7i", typeof(ZhuJieMian.UI_Bnt_canrenjujue));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqyy3o6s", typeof(ZhuJieMian.UI_PingJiaUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqavw71", typeof(ZhuJieMian.UI_Com_win_anniuwz_2));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy3", typeof(ZhuJieMian.UI_BattleWinCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqeglr3bk", typeof(ZhuJieMian.UI_GetRewardUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqyy3o6t", typeof(ZhuJieMian.UI_PingJiaCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmq95lj37", typeof(ZhuJieMian.UI_BaotouCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi1m", typeof(ZhuJieMian.UI_Com_bullet_item));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqr75q3bg", typeof(ZhuJieMian.UI_GetMedalUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqsc0539w", typeof(ZhuJieMian.UI_LackOfDamageUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqnam8u", typeof(ZhuJieMian.UI_Com_Life_bar));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_meiriUI.URL, typeof(ZhuJieMian.UI_meiriUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi1l", typeof(ZhuJieMian.UI_Com_diren));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqhzsa3ax", typeof(ZhuJieMian.UI_MedalUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi8g", typeof(ZhuJieMian.UI_Com_zidanshu));
            // The close layer used as child 0 by several popups; if it is unregistered, their
            // ConstructFromXML casts fail.
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqu1l54n", typeof(ZhuJieMian.UI_Offline_Btn_Close));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqwmrbh", typeof(ZhuJieMian.UI_OfflineCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi8i", typeof(ZhuJieMian.UI_ChoiceUI));
            // Body of UI_TcGunUI; it needs this entry before UI_TcGunUI is constructed, or that
            // wrapper's cast of child 1 throws.
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqot9u7a", typeof(ZhuJieMian.UI_TanChuangGunCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k5k", typeof(ZhuJieMian.UI_Btn_Choice));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi1n", typeof(ZhuJieMian.UI_Com_bullet_1));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k5u", typeof(ZhuJieMian.UI_Btn_Cunqianguan));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqes853bj", typeof(ZhuJieMian.UI_Com_win_anniuwz_1_m));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqsc0539x", typeof(ZhuJieMian.UI_LackOfDamageCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqhim46e", typeof(ZhuJieMian.UI_Btn_gm));
            // Needed for UI_meiriUI, which casts its child 1 to UI_DayCom.
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqft8098", typeof(ZhuJieMian.UI_DayCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi80", typeof(ZhuJieMian.UI_Com_miaoshu_1));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqm1gn6f", typeof(ZhuJieMian.UI_OnlineUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqavw73", typeof(ZhuJieMian.UI_HongYunUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy5", typeof(ZhuJieMian.UI_NewGunCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi86", typeof(ZhuJieMian.UI_ProgressBar_zi));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqt60s", typeof(ZhuJieMian.UI_Com_guanka_list));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi8j", typeof(ZhuJieMian.UI_ChoiceCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi81", typeof(ZhuJieMian.UI_ProgressBar_hong));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqwmrb48", typeof(ZhuJieMian.UI_Com_gold));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqt6010", typeof(ZhuJieMian.UI_ProgressBar1));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqhzsa3ay", typeof(ZhuJieMian.UI_MedalCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqmct06k", typeof(ZhuJieMian.UI_Com_medal));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi2y", typeof(ZhuJieMian.UI_Com_mingzhonglv));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqt60r", typeof(ZhuJieMian.UI_Com_main_guanka));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqmct03b7", typeof(ZhuJieMian.UI_ProgressBar6));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmq10lr39q", typeof(ZhuJieMian.UI_Com_diren_f));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqm1gn6g", typeof(ZhuJieMian.UI_OnlineCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqhzsa3az", typeof(ZhuJieMian.UI_Com_mian_medal));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqmgi1o", typeof(ZhuJieMian.UI_Com_bullet_2));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqogh84r", typeof(ZhuJieMian.UI_Com_hongbao_list));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvqsi8k", typeof(ZhuJieMian.UI_Com_xuanzekuang));
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_WurenjiUI.URL, typeof(ZhuJieMian.UI_WurenjiUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqyy3o6w", typeof(ZhuJieMian.UI_Com_pingjia));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqqavw74", typeof(ZhuJieMian.UI_HongYunCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k5b", typeof(ZhuJieMian.UI_SetUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqnvgc39s", typeof(ZhuJieMian.UI_Com_wurenji));
            // Registers the body used by UI_WurenjiUI, which casts it during construction.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_WurenjiCom.URL, typeof(ZhuJieMian.UI_WurenjiCom));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k5x", typeof(ZhuJieMian.UI_Btn_GetHongbaoMark));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqmct06j", typeof(ZhuJieMian.UI_Btn_medal));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqjqzy1", typeof(ZhuJieMian.UI_BattleUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqhdpj4s", typeof(ZhuJieMian.UI_Com_Img_Hongbao));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k5y", typeof(ZhuJieMian.UI_Btn_hongbao));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqvkvh3at", typeof(ZhuJieMian.UI_Com_level_list));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqwmrb49", typeof(ZhuJieMian.UI_OfflineUI));
            UIObjectFactory.SetPackageItemExtension("ui://4vlrwrmqui5k5d", typeof(ZhuJieMian.UI_SetCom));
            // Registers the pendant body used by UI_UnLockPendantUI; the order of calls does not
            // matter as long as all run before creation.
            UIObjectFactory.SetPackageItemExtension(ZhuJieMian.UI_TanChuangPendantCom.URL, typeof(ZhuJieMian.UI_TanChuangPendantCom));
        }
    }
}
