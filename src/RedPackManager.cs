/*
 * Holds local red packet state and opens the red packet popups. It mirrors the server balance from
 * TeldanexRedPacketManager into RedPacketData and keeps three small progress objects in
 * PlayerPrefs. Init must run first: it creates _data, loads the persisted objects and starts a
 * coroutine that waits for the server user before copying the balance. Later balance changes
 * arrive through the refresh-user notification or UpdateMoney. DataRead and DataSave store each
 * object as JSON under its type name, so there is at most one saved entry per type. Withdrawal
 * checks read the server's withdraw records and listed options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using MELBETRO;
using UnityEngine;

public class RedPackManager : SingleBase<RedPackManager>
{
	public enum GameRedPacket
	{
		none = 0,
		bubble = 1,
		kill,
		level,
		newPeople,
		achievement,
		sign,
		sanxuanyi
	}

	private static int CONTAINER_COUNT = 3;

	private RedPacketData _data;

	private RedClickBtnData _clickBtnData;

	public const string NOTIF_REFRESH_CONTAINER = "NOTIF_REFRESH_CONTAINER";

	private RedCompleteLevel _redCompleteLevel;

	private bool _isPopupActivityInf;

	/// <summary>
	/// Queue of pending kill packets filled by FlyContainerEvent. CheckAutoOpenKillRedPacket shows
	/// one popup per entry and then empties it.
	/// </summary>
	private List<int> flyAutoOpen = new List<int>();

	/// <summary>
	/// Set once IsAutoOpenTixian returns true. Nothing in this class clears it, so the auto popup
	/// is offered at most once per instance.
	/// </summary>
	private bool isAutoPopup;

	private GameRedContainerData _containerData;

	/// <summary>
	/// Working copy of the container count. AddGameRed and RemoveGameRed write it back into
	/// _containerData.
	/// </summary>
	private int _redContainerCount;

	public static RedPacketData Data => SingleBase<RedPackManager>.Instance()._data;

	public void Init()
	{
		// _data must exist before the coroutine and the notification handler write allMoney into
		// it.
		_data = new RedPacketData();
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckLoginRedService());
		NotificationCenter.DefaultCenter().AddObserver(this, NotifRefreshUser, TeldanexRedPacketManager.NOTIF_REFRESH_USER);
		_containerData = DataRead<GameRedContainerData>();
		_redContainerCount = _containerData.redContainerCount;
		_redCompleteLevel = DataRead<RedCompleteLevel>();
		_clickBtnData = DataRead<RedClickBtnData>();
	}

	public void EveryDayOnce()
	{
		// Arms the one-shot activity popup and zeroes the daily click counters, saving them
		// immediately.
		_isPopupActivityInf = true;
		_clickBtnData.clickNum = 0;
		_clickBtnData.awardNum = 0;
		_clickBtnData.curclickNum = 0;
		DataSave(_clickBtnData);
	}

	public int CanYesterdayBankMoney()
	{
		int result = 0;
		// Any missing link in the server user chain yields 0 instead of throwing.
		if (!(TeldanexRedPacketManager.Instance != null) || TeldanexRedPacketManager.Instance.User == null || TeldanexRedPacketManager.Instance.User.clockin == null || TeldanexRedPacketManager.Instance.User.clockin.bank == null)
		{
			return result;
		}
		DateTime yesterdayTime = TeldanexManager.Instance.GetYesterdayTime();
		// Bank entries are keyed by yyyy-MM-dd date strings. A missing day yields 0; a present
		// value is parsed as an integer.
		string key = yesterdayTime.ToString("yyyy-MM-dd");
		string value = "0";
		if (TeldanexRedPacketManager.Instance.User.clockin.bank.TryGetValue(key, out value))
		{
			result = int.Parse(value);
		}
		return result;
	}

	public int GetBankMoney()
	{
		int result = 0;
		if (!(TeldanexRedPacketManager.Instance != null) || TeldanexRedPacketManager.Instance.User == null || TeldanexRedPacketManager.Instance.User.clockin == null || TeldanexRedPacketManager.Instance.User.clockin.bank == null)
		{
			return result;
		}
		DateTime serviceTime = TeldanexManager.Instance.GetServiceTime();
		string key = serviceTime.ToString("yyyy-MM-dd");
		string value = "0";
		if (TeldanexRedPacketManager.Instance.User.clockin.bank.TryGetValue(key, out value))
		{
			result = int.Parse(value);
		}
		return result;
	}

	public string GetBankData()
	{
		string result = "";
		if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.User != null && TeldanexRedPacketManager.Instance.User.clockin != null && TeldanexRedPacketManager.Instance.User.clockin.bank != null)
		{
			// Returns yesterday's key string, or an empty string when bank data is unavailable.
			result = TeldanexManager.Instance.GetYesterdayTime().ToString("yyyy-MM-dd");
		}
		return result;
	}

	public bool IsPopupActivity()
	{
		if (Global.IsShieldHBao)
		{
			return false;
		}
		if (!SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket())
		{
			return false;
		}
		// Reads and clears the flag, so the popup is reported once per EveryDayOnce. The early
		// returns above leave the flag armed.
		bool isPopupActivityInf = _isPopupActivityInf;
		_isPopupActivityInf = false;
		return isPopupActivityInf;
	}

	public static bool IsForeLevelRedPacketVideo()
	{
		// True on the start level and every loop levels after it: with start 5 and loop 3, levels
		// 5, 8 and 11 qualify and 6 does not.
		if (UserDataManager.User.level >= ConstantsInfoStatic.LevelRedPacketVideoStart && (UserDataManager.User.level - ConstantsInfoStatic.LevelRedPacketVideoStart) % ConstantsInfoStatic.LevelRedPacketVideoLoop == 0)
		{
			return true;
		}
		return false;
	}

	public bool IsAutoOpenTixian()
	{
		if (isAutoPopup)
		{
			return false;
		}
		if (CanTixian())
		{
			isAutoPopup = true;
			return true;
		}
		return false;
	}

	public bool FirstTiXian()
	{
		if (TeldanexRedPacketManager.Instance != null)
		{
			// True only when the server manager exists and no withdrawal record has status
			// SUCCESS. Without the manager it returns false.
			for (int i = 0; i < TeldanexRedPacketManager.Instance.WthdrawRecord.Count; i++)
			{
				if (TeldanexRedPacketManager.Instance.WthdrawRecord[i].order_status.Equals("SUCCESS"))
				{
					return false;
				}
			}
			return true;
		}
		return false;
	}

	public bool CanTixian()
	{
		if (TeldanexRedPacketManager.Instance != null)
		{
			for (int i = 0; i < TeldanexRedPacketManager.Instance.WthdrawRecord.Count; i++)
			{
				// A past successful withdrawal blocks this check regardless of the balance.
				if (TeldanexRedPacketManager.Instance.WthdrawRecord[i].order_status.Equals("SUCCESS"))
				{
					return false;
				}
			}
		}
		if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.WithdrawListData != null)
		{
			// True if the balance covers any listed option: with options 30 and 100 and allMoney
			// 50, the first option passes.
			for (int j = 0; j < TeldanexRedPacketManager.Instance.WithdrawListData.Length; j++)
			{
				int num = int.Parse(TeldanexRedPacketManager.Instance.WithdrawListData[j].money);
				if (Data.allMoney >= num)
				{
					return true;
				}
			}
		}
		return false;
	}

	private void NotifRefreshUser(Notification notif)
	{
		_data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
	}

	private IEnumerator CheckLoginRedService()
	{
		while (true)
		{
			if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.User != null)
			{
				break;
			}
			// Checked every 0.4 s until the server user is available.
			yield return new WaitForSeconds(0.4f);
		}
		_data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
	}

	public void ShowGetMoneyMainUI()
	{
		UIUtils.MainToMoneyMain();
	}

	public void ShowRedPacket(GameRedPacket type, Action openSuccess = null)
	{
		// The popup gets the packet type and the success callback as a positional list.
		ArrayList arrayList = new ArrayList();
		arrayList.Add(type);
		arrayList.Add(openSuccess);
		FUIPopupManager.Show(FUIWindowId.GuoguanhongbaoUI, arrayList);
	}

	public void OpenRedPacket(TeldanexRedPacketManager.RedPacketType redtype, Action callBack, bool isShowDetails = true, bool isGoodluck = false)
	{
		UIUtils.ShowWaitControl();
		// Sends the type with the fixed arguments 1 and 0. The wait indicator is hidden in the
		// callback whatever the result.
		TeldanexRedPacketManager.Instance.OpenRedPacket(redtype, 1, 0, delegate(int type, string desc, TeldanexRedPacketManager.RedOpenRespose respose)
		{
			UIUtils.HideWaitControl();
			// Type 1 is success, and the balance is refreshed before the details popup and
			// notification so they see the new total. callBack runs only on success; failures show
			// the server's desc text instead.
			if (type == 1)
			{
				SingleBase<RedPackManager>.Instance().UpdateMoney();
				int money = int.Parse(respose.redamount);
				if (isShowDetails)
				{
					ShowDetails(respose.redpacketid, redtype, money, isGoodluck);
					NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
				}
				callBack();
			}
			else
			{
				UIUtils.ShowAutoTip(desc);
			}
		});
	}

	public void CompleteLevelRedPage(int level, int page)
	{
		if (!_redCompleteLevel.data.TryGetValue(level, out HashSet<int> value))
		{
			value = new HashSet<int>();
			_redCompleteLevel.data.Add(level, value);
		}
		// Saves only when the page is new, so repeated calls for the same level and page write
		// nothing.
		if (!value.Contains(page))
		{
			value.Add(page);
			DataSave(_redCompleteLevel);
		}
	}

	public bool isCompleteRedLevelPage(int level, int page)
	{
		if (!_redCompleteLevel.data.TryGetValue(level, out HashSet<int> value))
		{
			return false;
		}
		if (!value.Contains(page))
		{
			return false;
		}
		return true;
	}

	public int GetClickRedBtnNum()
	{
		return _clickBtnData.clickNum;
	}

	public int GetCurClickRedBtnNun()
	{
		return _clickBtnData.curclickNum;
	}

	public void AddClickRedBtn()
	{
		// These counters change only in memory; SaveClick or AddClickRedBtnAward persists them.
		_clickBtnData.curclickNum++;
	}

	public void AddClickCount()
	{
		_clickBtnData.clickNum++;
	}

	public void SaveClick()
	{
		DataSave(_clickBtnData);
	}

	public int GetClickRedBtnAward()
	{
		return _clickBtnData.awardNum;
	}

	public void AddClickRedBtnAward()
	{
		// Claiming an award restarts the current click count and saves right away.
		_clickBtnData.curclickNum = 0;
		_clickBtnData.awardNum++;
		DataSave(_clickBtnData);
	}

	public string GetUIAllMoney()
	{
		return "" + _data.allMoney;
	}

	public string CoverMoney(double money)
	{
		// Divides by 10000 and truncates to two decimals: 12345 gives 1.2345, then 123 hundredths,
		// then "1.23". The substring keeps at most two digits after the point before parsing back.
		string text = Convert.ToDouble((int)((float)money / 10000f * 100f) / 100f).ToString("0.00");
		return "" + double.Parse(text.Substring(0, text.IndexOf('.') + 3));
	}

	public string CoverCard(float money)
	{
		return "" + money;
	}

	public string CoverAboutRMB()
	{
		return CoverMoney(_data.allMoney);
	}

	public void UpdateMoney()
	{
		_data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
	}

	private void ShowDetails(int redPackId, TeldanexRedPacketManager.RedPacketType type, float money, bool isGoodluck)
	{
		ArrayList arrayList = new ArrayList();
		// Entries are positional: type, money, id, then the luck flag.
		arrayList.Add(type);
		arrayList.Add(money);
		arrayList.Add(redPackId);
		arrayList.Add(isGoodluck);
		FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, arrayList);
	}

	public void OpenRedContainer()
	{
	}

	public void CheckAutoOpenKillRedPacket()
	{
		for (int i = 0; i < flyAutoOpen.Count; i++)
		{
			AutoOpenKillRedPacket();
		}
		flyAutoOpen.Clear();
	}

	public void FlyContainerEvent()
	{
		// The page is recorded before the max check, so it is saved even when the packet is queued
		// instead.
		CompleteLevelRedPage(UserDataManager.User.level, UserDataManager.User.page);
		if (IsGameRedMax())
		{
			// Because IsGameRedMax returns true, every call queues an entry here and returns
			// before the counter path below.
			flyAutoOpen.Add(1);
			return;
		}
		AddGameRed();
		DataSave(_containerData);
		NotificationCenter.DefaultCenter().PostNotification(NOTIF_REFRESH_CONTAINER);
	}

	private void AutoOpenKillRedPacket()
	{
		ShowRedPacket(GameRedPacket.kill, delegate
		{
		});
	}

	public int GetGameRedContainerCount()
	{
		return 0;
	}

	public int GetGameRedMax()
	{
		return 0;
	}

	public bool IsGameRedMax()
	{
		return true;
	}

	public void AddGameRed()
	{
		_redContainerCount++;
		// Changes here are not saved; FlyContainerEvent saves _containerData after calling
		// AddGameRed.
		_containerData.redContainerCount = _redContainerCount;
	}

	public void RemoveGameRed()
	{
		_redContainerCount--;
		_containerData.redContainerCount = _redContainerCount;
	}

	private T DataRead<T>() where T : new()
	{
		// The key is the type's full name, such as RedClickBtnData. An absent key yields a fresh
		// default instance.
		string name = typeof(T).ToString();
		if (PlayerPrefs.HasKey(name))
		{
			return JsonToObject<T>(PlayerPrefs.GetString(name));
		}
		return Activator.CreateInstance<T>();
	}

	private void DataSave<T>(T t)
	{
		string value = ObjectToJSON(t);
		PlayerPrefs.SetString(typeof(T).ToString(), value);
	}

	public static T JsonToObject<T>(string jsonText)
	{
		T result;
		// The JSON text is turned into UTF-8 bytes, the encoding DataContractJsonSerializer reads.
		using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonText)))
		{
			result = (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
			stream.Dispose();
		}
		return result;
	}

	public static string ObjectToJSON<T>(T obj)
	{
		DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(T));
		using (MemoryStream memoryStream = new MemoryStream())
		{
			dataContractJsonSerializer.WriteObject(memoryStream, obj);
			// Rewinds after writing so the reader starts at the beginning of the JSON.
			memoryStream.Seek(0L, SeekOrigin.Begin);
			using (StreamReader streamReader = new StreamReader(memoryStream))
			{
				return streamReader.ReadToEnd();
			}
		}
	}
}
