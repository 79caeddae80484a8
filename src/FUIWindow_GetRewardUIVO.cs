/*
 * Shows a list of rewards and grants them when the popup closes. ReStart expects param to be an
 * ArrayList of [subtitle string, List<PropData>] and fills a pooled list with one icon per reward.
 * Tapping an icon shows a tip next to it. Both the close button and the get button call OnClose,
 * which closes the popup and then passes the same list to RewardManager.GetReward.
 */
using System.Collections.Generic;
using AllGlobal;
using FairyGUI;
using ZhuJieMian;
using UnityEngine;

public class FUIWindow_GetRewardUIVO : FUIWindowBase
{
    private List<PropData> _rewards;

    protected UI_GetRewardUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_btn_close.onClick.Add(OnClose);
        _fui.m_com.m_btn_get.onClick.Add(OnClose);
    }

    public override void ReStart()
    {
        var tempParam = param as System.Collections.ArrayList;
        var subTitle = (string) tempParam[0];
        _rewards = tempParam[1] as List<PropData>;
        _fui.m_com.m_title.text = subTitle;
        // Returns the previous show's items to the pool before refilling.
        _fui.m_com.m_list.RemoveChildrenToPool();
        for (var j = 0; j < _rewards.Count; j++)
        {
            var data = _rewards[j];
            var rewardUi = _fui.m_com.m_list.AddItemFromPool() as UI_Com_icon_bz;
            rewardUi.m_get.visible = false;
            rewardUi.m_geted.visible = false;
            rewardUi.m_titile_back.visible = false;
            rewardUi.m_icon.url = UIPackage.GetItemURL("AllGlobal", data._icon);
            rewardUi.m_titile.text = "x" + data._num;
            // The count label is hidden for type 0 and for the Gun, TiXian, UAV and Pendant types.
            rewardUi.m_titile.visible =
                data._type != 0 && data._type != RewardType.Gun &&
                data._type != RewardType.TiXian && data._type != RewardType.UAV &&
                data._type != RewardType.Pendant;
            // Set replaces any handler left on a pooled item, so a tap shows only this reward's
            // tip.
            rewardUi.onClick.Set(() =>
            {
                // Example: list at (100,200) with height 300 and an 80x80 item at (0,0) gives x =
                // 100+0+10 = 110 and y = 200+0+300-20 = 480.
                Vector2 pos = new Vector2(
                    _fui.m_com.m_list.xy.x + rewardUi.xy.x + rewardUi.width / 8,
                    _fui.m_com.m_list.xy.y + rewardUi.xy.y + _fui.m_com.m_list.height - rewardUi.height / 4);
                UIUtils.GetPropTips(data, pos, "");
            });
        }
    }

    private void OnClose()
    {
        FUIPopupManager.Close(this);
        RewardManager.GetReward(_rewards);
    }

    public static new FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        var instance = UI_GetRewardUI.CreateInstance();
        GRoot.inst.AddChild(instance);
        var ctl = new FUIWindow_GetRewardUIVO();
        ctl.SetWindow(instance);
        return ctl;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GetRewardUI) window;
    }
}
