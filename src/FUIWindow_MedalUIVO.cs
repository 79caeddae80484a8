/*
 * Shows how many reward videos the player has watched toward the medal target, and lists each
 * medal reward as a tappable icon. ReStart rebuilds the progress bar, the counter text and the
 * list each time the window is shown. Tapping an icon opens a tip for that reward type, and the
 * get button only closes the popup.
 */
using AllGlobal;
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

public class FUIWindow_MedalUIVO : FUIWindowBase
{
    protected UI_MedalUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_get.onClick.Add(OnClose);
    }

    public override void ReStart()
    {
        // The float cast keeps the division from truncating: 3 watched of a target of 5 gives 0.6
        // * 100 = 60 on the bar.
        _fui.m_com.m_pro_bar.value = UserDataManager.GetCurrency(CurrencyType.videoTimes)/(float)MedalRewardManager.MedalVideos*100;
        _fui.m_com.m_prodes.text = UserDataManager.GetCurrency(CurrencyType.videoTimes)+"/"+MedalRewardManager.MedalVideos;
        // Pooled items are returned first, so reopening the window does not stack duplicate rows.
        _fui.m_com.m_list.RemoveChildrenToPool();
        for (int i = 0; i < MedalRewardManager.Instance().infos.Count; i++)
        {
            var info = MedalRewardManager.Instance().infos[i];
            UI_Com_icon_bz item = _fui.m_com.m_list.AddItemFromPool() as UI_Com_icon_bz;
            item.m_get.visible = false;
            item.m_geted.visible = false;
            item.m_titile_back.visible = false;
            item.m_icon.url = UIPackage.GetItemURL("AllGlobal", info.icon);
            // A reward type of 0 hides the count label.
            item.m_titile.visible = info.rewardType != 0;
            item.m_titile.text = "x"+info.rewardValue;
            item.onClick.Set(() =>
            {
                PropData data = new PropData(info.rewardType, 1);
                // The tip anchor adds the item's position inside the list to the list's own
                // position, then shifts it by fractions of the item size and the list height.
                Vector2 tipsPos = new Vector2(_fui.m_com.m_list.xy.x+item.xy.x+item.width/1.65f,  _fui.m_com.m_list.xy.y+
                                                                           item.xy.y+_fui.m_com.m_list.height-item.height/2.5f);
                UIUtils.GetPropTips(data,tipsPos);
            });

        }
    }

    private void OnClose()
    {
        FUIPopupManager.Close(this);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_MedalUI fui = ZhuJieMian.UI_MedalUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_MedalUIVO win = new FUIWindow_MedalUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_MedalUI)window;
    }
}
