using System;
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// Touch on the screens is off while any window that turned it off is open.
/// </summary>
public class TouchManager
{
    public static readonly TouchManager Instance = new TouchManager();

    private readonly HashSet<Type> _disabled = new HashSet<Type>();

    public void TouchDisable(Type owner)
    {
        _disabled.Add(owner);
        GRoot.inst.touchable = false;
    }

    public void TouchEnable(Type owner)
    {
        _disabled.Remove(owner);
        GRoot.inst.touchable = _disabled.Count == 0;
    }
}
