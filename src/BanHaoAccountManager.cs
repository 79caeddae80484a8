/*
 * Applies a preset profile to configured account ids, using rows from config tables. Init indexes
 * account rows by accountId and groups award rows by userType. SetUid records the current player.
 * ReSetData looks that uid up and, if it has a row and has not been applied on this device, writes
 * level, gold, sign-in progress and awards into UserDataManager, then marks the uid in
 * PlayerPrefs. Init must run before ReSetData, and SetUid should run before it, or the lookup uses
 * the empty default uid.
 */
using System.Collections.Generic;
using UnityEngine;

public class BanHaoAccountManager : SingleBase<BanHaoAccountManager>
{
    /// <summary>
    /// 所有id账号数据
    /// </summary>
    Dictionary<string, BanHaoInfoPO> accountInfo = new Dictionary<string, BanHaoInfoPO>();

    /// <summary>
    /// 分类（0防沉迷用户，1ck用户，2、3体验马甲包用户，4变现用户）
    /// </summary>
    Dictionary<int, List<BanHaoAwardInfoPO>> awardInfos = new Dictionary<int, List<BanHaoAwardInfoPO>>();


    /// <summary>
    /// Dictionary.Add throws if two account rows share an accountId, or if Init runs twice without
    /// clearing the dictionaries.
    /// </summary>
    public void Init()
    {
        var banHaoInfoDic = PropertyManager.GetDic<BanHaoInfoPO>();
        foreach (BanHaoInfoPO item in banHaoInfoDic.Values)
        {
            accountInfo.Add(item.accountId, item);
        }

        var awardInfoDic = PropertyManager.GetDic<BanHaoAwardInfoPO>();
        foreach (BanHaoAwardInfoPO item in awardInfoDic.Values)
        {
            List<BanHaoAwardInfoPO> awardList = null;
            if (!awardInfos.TryGetValue(item.userType, out awardList))
            {
                awardList = new List<BanHaoAwardInfoPO>();
                awardInfos.Add(item.userType, awardList);
            }
            awardList.Add(item);
        }
    }
    /// <summary>
    /// Empty until SetUid is called; a null uid would make the dictionary lookup in GetAccountInfo
    /// throw.
    /// </summary>
    string curUid = "";
    public void SetUid(string uid)
    {
        curUid = uid;
    }
    public void ReSetData()
    {
        string uid = curUid;
        BanHaoInfoPO banHaoInfo = GetAccountInfo(uid);
        if (banHaoInfo == null)
            return;

        // A non-empty stored value means this uid was already applied on this device, so the
        // preset is written only once per uid.
        string strCustoms = PlayerPrefs.GetString("U_" + uid, "");
        if (!strCustoms.Equals(""))
            return;

        SetData(banHaoInfo);

        PlayerPrefs.SetString("U_" + uid, "1");
    }

    void SetData(BanHaoInfoPO info)
    {
        int levelID = info.levelId;
        // The row's goldNum is reduced by 50 before being added, e.g. goldNum 300 adds 250 gold.
        int goldNum = info.goldNum - 50;
        int loginDay = info.loginDay;

        //设置等级
        UserDataManager.AddCurrency(CurrencyType.gold, goldNum, false);
        UserDataManager.User.level = levelID;


        SingleBase<UserDataManager>.Instance().GetSign()._loadDay = loginDay;
        SingleBase<UserDataManager>.Instance().GetSign()._signDay = loginDay;
        for (int i = 0; i < SingleBase<UserDataManager>.Instance().GetSign().SignData.Count; i++)
        {
            // The first loginDay sign-in slots are marked claimed; if loginDay exceeds the slot
            // count, every slot is marked.
            if (i < loginDay)
            {
                SingleBase<UserDataManager>.Instance().GetSign().SignData[i].canget = true;
                SingleBase<UserDataManager>.Instance().GetSign().SignData[i].isalreadyget = true;
            }
        }
        UserDataManager.SaveSign();


        List<BanHaoAwardInfoPO> list = GetAward(info.userType);

        if (list == null)
            return;
        for (int i = 0; i < list.Count; i++)
        {
            BanHaoAwardInfoPO po = list[i];
            // Award types other than 1, 2 and 3 are skipped.
            if (po.awardType == 1)
            {
                AddGun(po);
            }
            else if (po.awardType == 2)
            {
                AddPendant(po);
            }
            else if (po.awardType == 3)
            {
                AddUAV(po);
            }
        }

        // Clears the pending unlocked gun before NewUnLockGun runs, and the user is saved only
        // after all changes.
        UserDataManager.User.unlockGun.unLockGunId = -1;
        SingleBase<GunDataManager>.Instance().NewUnLockGun();
        UserDataManager.SaveUser();
    }

    void AddGun(BanHaoAwardInfoPO po)
    {
        int id = po.awardValue;
        UserDataManager.SetOwnedGun(id, false);
        UserDataManager.SetSelectGun(id, false);
    }
    void AddPendant(BanHaoAwardInfoPO po)
    {
        int id = po.awardValue;
        SingleBase<UserDataManager>.Instance().OwnedPendant(id);
    }
    void AddUAV(BanHaoAwardInfoPO po)
    {
        int id = po.awardValue;
        SingleBase<UserDataManager>.Instance().OwnedUAV(id, true);
    }



    BanHaoInfoPO GetAccountInfo(string uid)
    {
        BanHaoInfoPO info = null;
        accountInfo.TryGetValue(uid, out info);
        return info;
    }

    List<BanHaoAwardInfoPO> GetAward(int userType)
    {
        List<BanHaoAwardInfoPO> listPOs = null;
        awardInfos.TryGetValue(userType, out listPOs);

        return listPOs;
    }
}
