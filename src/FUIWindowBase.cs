using System;
using System.Reflection;
using FairyGUI;

/// <summary>
/// Base of every FUIWindow_*VO: holds the FairyGUI component, the table row and the parameter of
/// the last show. FUIPopupManager (for FUIManager too) creates it through the VO's static CreateWindow,
/// then call InitOnAwake once and ReStart on each show.
/// </summary>
public class FUIWindowBase
{
    public FUIWindowId Id = FUIWindowId.WindowId_Invaild;
    public UIWindowPO WindowPO;
    /// <summary>
    /// What the caller of Show passed; set before InitOnAwake and ReStart run.
    /// </summary>
    public object param;
    protected GComponent _fuiWindow;

    public GComponent Window
    {
        get { return _fuiWindow; }
    }

    /// <summary>
    /// Creates the VO of a window row: the class "FUIWindow_" + name + "VO" and its CreateWindow.
    /// Null when the row or the class is missing.
    /// </summary>
    public static FUIWindowBase Create(FUIWindowId id)
    {
        UIWindowPO po = PropertyManager.GetValue<UIWindowPO>((int)id);
        if (po == null)
        {
            UnityEngine.Debug.LogError("UIWindowPO not found:" + id);
            return null;
        }
        Type type = typeof(FUIWindowBase).Assembly.GetType("FUIWindow_" + po.name + "VO");
        MethodInfo create = type == null ? null : type.GetMethod("CreateWindow", BindingFlags.Public | BindingFlags.Static);
        if (create == null)
        {
            UnityEngine.Debug.LogError("Window class not found:FUIWindow_" + po.name + "VO");
            return null;
        }
        FUIWindowBase vo = (FUIWindowBase)create.Invoke(null, null);
        vo.Id = id;
        vo.WindowPO = po;
        vo._fuiWindow.sortingOrder = po.sortingOrder;
        return vo;
    }

    public virtual void SetWindow(GComponent window)
    {
        _fuiWindow = window;
    }

    public virtual void InitOnAwake()
    {
    }

    public virtual void ReStart()
    {
    }

    public virtual void TouchDisable()
    {
    }

    public virtual void TouchEnable()
    {
    }

    /// <summary>
    /// The back key while this window is on top.
    /// </summary>
    protected virtual void PressBLogic()
    {
    }

    public void PressB()
    {
        PressBLogic();
    }

    /// <summary>
    /// Puts the component on top of GRoot and makes it visible.
    /// </summary>
    public void Open()
    {
        if (_fuiWindow.parent != null)
        {
            _fuiWindow.RemoveFromParent();
        }
        GRoot.inst.AddChild(_fuiWindow);
        _fuiWindow.visible = true;
    }

    /// <summary>
    /// Takes the component off GRoot; the VO and its component are kept for the next show.
    /// </summary>
    public void Hide()
    {
        if (_fuiWindow != null)
        {
            _fuiWindow.RemoveFromParent();
        }
        TouchEnable();
    }

    /// <summary>
    /// Closes this window through the manager that shows it.
    /// </summary>
    public void CloseThisView()
    {
        if (FUIPopupManager.Instance().Contains(this))
        {
            FUIPopupManager.Close(this);
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// Disposes the component; the managers forget this VO, so the next show creates a new one.
    /// </summary>
    public virtual void DisposeWindow()
    {
        Destroy();
    }

    /// <summary>
    /// What DisposeWindow does; the managers call it after DisposeWindow, as an override may skip
    /// the base. Running it twice does nothing more.
    /// </summary>
    public void Destroy()
    {
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        FUIPopupManager.Instance().Forget(this);
        FUIManager.Instance().Forget(this);
        if (_fuiWindow != null)
        {
            TouchEnable();
            _fuiWindow.Dispose();
            _fuiWindow = null;
        }
    }
}
