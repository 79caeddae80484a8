using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows popup windows by id (UIWindowPO rows). A window's VO is created once and kept until it
/// is disposed; each show puts it on top of GRoot and runs ReStart.
/// </summary>
public class FUIPopupManager : SingleBase<FUIPopupManager>
{
    private Dictionary<FUIWindowId, FUIWindowBase> _windows = new Dictionary<FUIWindowId, FUIWindowBase>();
    /// <summary>
    /// Open windows, the last one on top.
    /// </summary>
    private List<FUIWindowBase> _shows = new List<FUIWindowBase>();

    public static FUIWindowBase Show(FUIWindowId id, object param = null)
    {
        return Instance().ShowWindow(id, param);
    }

    /// <summary>
    /// Takes the window off the screen; isDispose also disposes it.
    /// </summary>
    public static void Close(FUIWindowId id, bool isDispose = false)
    {
        FUIWindowBase vo;
        if (Instance()._windows.TryGetValue(id, out vo))
        {
            Close(vo, isDispose);
        }
    }

    public static void Close(FUIWindowBase vo, bool isDispose = false)
    {
        Instance()._shows.Remove(vo);
        vo.Hide();
        if (isDispose)
        {
            vo.DisposeWindow();
            vo.Destroy();
        }
    }

    private FUIWindowBase ShowWindow(FUIWindowId id, object param)
    {
        FUIWindowBase vo;
        bool isNew = !_windows.TryGetValue(id, out vo);
        if (isNew)
        {
            vo = FUIWindowBase.Create(id);
            if (vo == null)
            {
                return null;
            }
            _windows[id] = vo;
        }
        vo.param = param;
        _shows.Remove(vo);
        _shows.Add(vo);
        vo.Open();
        if (isNew)
        {
            vo.InitOnAwake();
        }
        // InitOnAwake may have closed or disposed the window already.
        if (_shows.Contains(vo))
        {
            vo.ReStart();
        }
        return vo;
    }

    public bool Contains(FUIWindowBase vo)
    {
        return _windows.ContainsValue(vo);
    }

    /// <summary>
    /// The open window on top whose row takes the focus (focus != 0), or null.
    /// </summary>
    public FUIWindowBase GetTopControlWindow()
    {
        for (int i = _shows.Count - 1; i >= 0; i--)
        {
            if (_shows[i].WindowPO != null && _shows[i].WindowPO.focus != 0)
            {
                return _shows[i];
            }
        }
        return null;
    }

    public void Forget(FUIWindowBase vo)
    {
        _shows.Remove(vo);
        FUIWindowBase cached;
        if (_windows.TryGetValue(vo.Id, out cached) && cached == vo)
        {
            _windows.Remove(vo.Id);
        }
    }

    /// <summary>
    /// Runs for the whole game (Inlet starts it): the back key goes to the top window.
    /// </summary>
    public IEnumerator Update()
    {
        while (true)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                FUIWindowBase top = GetTopControlWindow();
                if (top != null)
                {
                    top.PressB();
                }
            }
            yield return null;
        }
    }
}
