/*
 * Provides a debug command console. ReStart switches the UI to battle, posts "GAME_START" and
 * starts a key-polling coroutine. Space focuses the input, and the Up and Down keys cycle through
 * a static command history. When the typed text contains a newline, the first line is cached, the
 * text is parsed as '='-separated parts and the window closes. Examples are "gold=100",
 * "gold=-50", "goto=3", "goto=2=5", "gun=id", "drone=id" and "hidedrone".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using ZhuJieMian;

public class FUIWindow_GMUIVO : FUIWindowBase
{
    /// <summary>
    /// The history and its cursor are static, so they survive closing and reopening the window.
    /// </summary>
    private static List<string> _laststr = new List<string>();
    private static int _index = 0;

    /// <summary>
    /// Loop flag for the coroutine; OnClose clears it and also stops the coroutine.
    /// </summary>
    private bool _onUpdate = false;
    private Coroutine _update;
    protected UI_GMUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_btn_close.onClick.Add(OnClose);
    }

    public override void ReStart()
    {
        UIUtils.MainToBattle();
        NotificationCenter.DefaultCenter().PostNotification("GAME_START");
        _onUpdate = true;
        _fui.m_input.text = "空格输入！";
        // The input starts with the newest cached command, because CacheString leaves _index on
        // the last entry.
        if (_laststr.Count > 0)
        {
            _fui.m_input.text = _laststr[_index];
        }
        _fui.m_input.onFocusIn.Add(InPut);
        _fui.m_input.onChanged.Add(InPutChange);
        _update = CoroutineManger.GetInstance().StartCoroutine(Update());
    }
    
    private IEnumerator Update()
    {
        while (_onUpdate)
        {
            // Waits about one frame per pass so key presses can be caught.
            yield return new WaitForSeconds(Time.deltaTime);
            if (Input.GetKeyDown(KeyCode.Space))
            {
                _fui.m_input.RequestFocus();
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                _index--;
                // Moving up from index 0 wraps to the last entry. With an empty history _index
                // becomes -1, and the Count check keeps the list from being indexed.
                if (_index < 0)
                {
                    _index = _laststr.Count - 1;
                }
                if (_laststr.Count > 0)
                {
                    _fui.m_input.inputTextField.text = _laststr[_index];
                }
                _fui.m_input.RequestFocus();
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                _index++;
                // Moving down past the end wraps to 0.
                if (_index >= _laststr.Count)
                {
                    _index = 0;
                }
                if (_laststr.Count > 0)
                {
                    _fui.m_input.inputTextField.text = _laststr[_index];
                }
                _fui.m_input.RequestFocus();
            }
        }
    }
    
    void OnClose()
    {
        _onUpdate = false;
        CoroutineManger.GetInstance().StopCoroutine(_update);
        FUIPopupManager.Close(this);
    }

    /// <summary>
    /// Clears the text on focus so a fresh command is typed over the placeholder.
    /// </summary>
    private void InPut()
    {
        _fui.m_input.text = "";
    }
    private void InPutChange()
    {
        string str = _fui.m_input.inputTextField.text;
        // The newline from Enter marks the end of a command; until it appears, only the text
        // changes.
        if (str.Contains("\n"))
        {
            CacheString(str);
            AnalysisStr(str);
            OnClose();
        }
    }

    private void AnalysisStr(string str)
    {
        // Example: "gold=100\n" splits to ["gold", "100\n"]. int.TryParse accepts the trailing
        // newline as whitespace and gives 100. The loop then replaces each part containing a
        // newline with its last non-empty line, so "hidedrone\n" becomes "hidedrone" and can match
        // below.
        string[] arr = str.Split('=');
        List<int> intList = new List<int>();
        for (int i = 0; i < arr.Length; i++)
        {
            int iv = 0;
            if (int.TryParse(arr[i], out iv))
            {
                intList.Add(iv);
            }

            if (arr[i].Contains("\n"))
            {
                string[] lines = (arr[i].Split('\n'));
                for (int j = 0; j < lines.Length; j++)
                {
                    if (!lines[j].Contains("\n") && lines[j] != "")
                    {
                        arr[i] = lines[j];
                    }
                }
            }
        }

        if (arr.Length <= 0) return;

        // intList[0] is the first integer found anywhere in the parts, so every command reads its
        // argument from there.
        if (intList.Count > 0)
        {
            if(arr[0] == "goto")
            {
                // Two numbers form a battle code; for example, 2 and 5 become "2_5". One number
                // posts the level as a debug jump instead.
                if(intList.Count > 1)
                {
                    string battleCode = intList[0] + "_" + intList[1];
                    TerrainDataManager.Instance().LoadNextLevelData(battleCode);
                }
                else
                {
                    int level = intList[0];
                    NotificationCenter.DefaultCenter().PostNotification("DEBUG_NEXT_BATTLE", level);
                    NotificationCenter.DefaultCenter().PostNotification("level_over_gun");
                }
            }
            else if(arr[0] == "gold")
            {
                // Positive values add gold, negative values subtract the absolute amount, and 0
                // does nothing.
                if(intList[0] > 0)
                {
                    UserDataManager.AddCurrency(CurrencyType.gold, intList[0], true);
                }
                else if(intList[0] < 0)
                {
                    UserDataManager.SubCurrency(CurrencyType.gold, -intList[0]);
                }
            }
            else if(arr[0] == "gun")
            {
                if(intList[0] > 0)
                {
                    var info = PropertyManager.GetValue<GunInfoPO>(intList[0]);
                    if (info != null)
                    {
                        var param = new System.Collections.ArrayList();
                        param.Add(info.id);
                        // Unlike the victory screen, no continue callback is passed to NewGunUI.
                        param.Add(null);
                        FUIPopupManager.Show(FUIWindowId.NewGunUI, param);
                    }
                }
            }
            else if (arr[0] == "drone")
            {
                if (intList[0] > 0)
                {
                    DroneManager.GetInstance().CallDrone(intList[0]);
                }
            }
        }
        else
        { 
            if (arr[0] == "hidedrone")
            {
                DroneManager.GetInstance().HideDrone();
            }
        }
    }

    private void CacheString(string str)
    {
        // Only the first line is cached; empty lines and duplicates are skipped, and the cursor
        // moves to the new entry.
        string tempStr = (str.Split('\n'))[0];
        if(!_laststr.Contains(tempStr) && tempStr != "")
        {
            _laststr.Add(tempStr);
            _index = _laststr.Count - 1;
        }
    }

    public static new FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        var instance = UI_GMUI.CreateInstance();
        GRoot.inst.AddChild(instance);
        var ctl = new FUIWindow_GMUIVO();
        ctl.SetWindow(instance);
        return ctl;
    }
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GMUI)window;
    }
}
