using System;
using System.Collections;
using FairyGUI;
using UnityEngine;

/// <summary>
/// The coins and red packets that fly over the UI when gold or money is won: from a point on the
/// field or on a window to the gold bar (the battle window's point when none is given). Only the
/// picture moves; the currency is added by the callers.
/// </summary>
public class CoinFlyManager : SingleBase<CoinFlyManager>
{
    private const float FLY_TIME = 0.6f;
    private const float STEP_TIME = 0.05f;
    private const int COINS_PER_RATIO = 5;

    private static Vector2 WorldToUI(Vector3 pos)
    {
        PhysxConfiguration config = PhysxConfiguration.Instance;
        Camera camera = config.ShootCamera != null && config.ShootCamera.enabled ? config.ShootCamera : config.MainCamera;
        Vector3 screen = camera.WorldToScreenPoint(pos);
        return GRoot.inst.GlobalToLocal(new Vector2(screen.x, Screen.height - screen.y));
    }

    private static Vector2 UIPos(GObject obj)
    {
        return GRoot.inst.GlobalToLocal(obj.LocalToGlobal(Vector2.zero));
    }

    private static void Fly(Vector2 from, Vector2 to, int count, string icon)
    {
        for (int i = 0; i < count; i++)
        {
            GLoader coin = new GLoader();
            coin.url = icon;
            coin.SetSize(40, 40);
            coin.xy = from;
            GRoot.inst.AddChild(coin);
            coin.TweenMove(to, FLY_TIME).SetDelay(i * STEP_TIME).OnComplete(coin.Dispose);
        }
    }

    private static void FlyToBar(Vector2 from, int count)
    {
        GObject bar = FUIWindow_BattleUIVO.point;
        Vector2 to = bar != null && !bar.isDisposed ? UIPos(bar) : new Vector2(from.x, 0);
        Fly(from, to, count, null);
    }

    public void SpawnGold(Vector3 pos, int count)
    {
        FlyToBar(WorldToUI(pos), count);
    }

    public void SpawnSKillGold(Vector3 pos)
    {
        SpawnGold(pos, Mathf.Clamp(ConstantsInfoStatic.KillEnemeyAward, 1, 10));
    }

    /// <summary>
    /// percent of the coins fly to the gold bar, the rest drop down off the field.
    /// </summary>
    public void SpawnGoldAndDrop(Vector3 pos, int percent, int count)
    {
        Vector2 from = WorldToUI(pos);
        int fly = count * Mathf.Clamp(percent, 0, 100) / 100;
        FlyToBar(from, fly);
        Fly(from, new Vector2(from.x, GRoot.inst.height), count - fly, null);
    }

    public void SpawnHbao(Vector3 pos)
    {
        FlyToBar(WorldToUI(pos), 1);
    }

    public IEnumerator SpawnHbao(GObject from, GObject to, int count, Action callback)
    {
        Fly(UIPos(from), UIPos(to), count, from.icon);
        yield return new WaitForSeconds(FLY_TIME + count * STEP_TIME);
        if (callback != null)
        {
            callback();
        }
    }

    public void UISpawnGold(GObject from, int ratio, GObject to = null)
    {
        Vector2 start = UIPos(from);
        Vector2 end = to != null ? UIPos(to) : new Vector2(start.x, 0);
        Fly(start, end, Mathf.Max(ratio, 1) * COINS_PER_RATIO, null);
    }

    public void UISpawnGold(GObject from, CoinType type, GObject to)
    {
        UISpawnGold(from, 1, to);
    }
}
