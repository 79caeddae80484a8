using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows interfaces by id (UIInterfacePO rows): an interface is the windows its row lists, shown
/// and closed through FUIPopupManager. A window's VO is created once and kept until DisposeIF;
/// each show runs ReStart.
/// </summary>
public class FUIManager : SingleBase<FUIManager>
{
    private Dictionary<FUIWindowId, FUIWindowBase> _windows = new Dictionary<FUIWindowId, FUIWindowBase>();
    /// <summary>
    /// Shown interfaces in the order shown; the last one is the current interface.
    /// </summary>
    private List<FUIInterfaceId> _shows = new List<FUIInterfaceId>();

    public static void ShowIF(FUIInterfaceId id, object param = null)
    {
        Instance().ShowInterface(id, param);
    }

    public static void HideIF(FUIInterfaceId id)
    {
        Instance().HideInterface(id, false);
    }

    public static void DisposeIF(FUIInterfaceId id)
    {
        Instance().HideInterface(id, true);
    }

    private static UIInterfacePO GetInterfacePO(FUIInterfaceId id)
    {
        UIInterfacePO po = PropertyManager.GetValue<UIInterfacePO>((int)id);
        if (po == null)
        {
            Debug.LogError("UIInterfacePO not found:" + id);
        }
        return po;
    }

    private void ShowInterface(FUIInterfaceId id, object param)
    {
        UIInterfacePO po = GetInterfacePO(id);
        if (po == null)
        {
            return;
        }
        _shows.Remove(id);
        _shows.Add(id);
        foreach (int windowId in po.windowIds)
        {
            FUIWindowBase vo = FUIPopupManager.Show((FUIWindowId)windowId, param);
            if (vo != null)
            {
                _windows[(FUIWindowId)windowId] = vo;
            }
        }
    }

    private void HideInterface(FUIInterfaceId id, bool isDispose)
    {
        UIInterfacePO po = GetInterfacePO(id);
        if (po == null)
        {
            return;
        }
        _shows.Remove(id);
        foreach (int windowId in po.windowIds)
        {
            FUIWindowBase vo;
            if (!_windows.TryGetValue((FUIWindowId)windowId, out vo))
            {
                continue;
            }
            FUIPopupManager.Close(vo, isDispose);
        }
    }

    public FUIWindowBase GetWindow(FUIWindowId id)
    {
        FUIWindowBase vo;
        _windows.TryGetValue(id, out vo);
        return vo;
    }

    /// <summary>
    /// The interface shown last and not hidden since, or FUIInterfaceId_Invaild.
    /// </summary>
    public FUIInterfaceId GetCurInterface()
    {
        return _shows.Count > 0 ? _shows[_shows.Count - 1] : FUIInterfaceId.FUIInterfaceId_Invaild;
    }

    public void Forget(FUIWindowBase vo)
    {
        FUIWindowBase cached;
        if (_windows.TryGetValue(vo.Id, out cached) && cached == vo)
        {
            _windows.Remove(vo.Id);
        }
    }

    /// <summary>
    /// Runs for the whole game (Inlet starts it): with no popup on top, the back key goes to the
    /// windows of the current interface.
    /// </summary>
    public IEnumerator Update()
    {
        while (true)
        {
            FUIInterfaceId cur = GetCurInterface();
            if (Input.GetKeyDown(KeyCode.Escape) && cur != FUIInterfaceId.FUIInterfaceId_Invaild
                && FUIPopupManager.Instance().GetTopControlWindow() == null)
            {
                UIInterfacePO po = GetInterfacePO(cur);
                foreach (int windowId in po.windowIds)
                {
                    FUIWindowBase vo = GetWindow((FUIWindowId)windowId);
                    if (vo != null)
                    {
                        vo.PressB();
                    }
                }
            }
            yield return null;
        }
    }
}
