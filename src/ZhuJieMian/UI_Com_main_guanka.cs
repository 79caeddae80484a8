using DG.Tweening;
using FairyGUI;

namespace ZhuJieMian
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_main_guanka
	//------------------------------------------------------------------
	public class UI_Com_main_guanka : FairyGUI.GComponent
	{
		public const string URL = "ui://4vlrwrmqqt60r";

		public FairyGUI.Controller c_type;
		public FairyGUI.GList m_List_guanka;
		public FairyGUI.GTextField m_tz_text;
		public UI_Com_main_guanka_title m_num_left;
		public UI_Com_main_guanka_title m_num_right;

/// <summary>
/// Rebuilds the level strip from the current user data. The page state works out as follows: the
/// page equal to the user's page is state 0 on the main screen and 1 otherwise, earlier pages are
/// 2, and later pages are 3. For example, with page 2 of 5 pages, items 0 and 1 get state 2, item 2
/// gets 0 or 1, and items 3 and 4 get 3. If page is at or beyond the page count, every item gets
/// state 2. If the count is zero, the list is left empty.
/// </summary>
public void UpdateData(bool isMain)
{
	// The left number shows the current level and the right one shows the next. For example, level
	// 7 shows "7" and "8".
	m_num_left.m_text.text = $"{UserDataManager.User.level}";
	m_num_right.m_text.text = $"{UserDataManager.User.level + 1}";
	// 更新关卡列表
	m_List_guanka.RemoveChildrenToPool();
	// The previous items go back to the pool first, so repeated calls reuse items instead of
	// piling up duplicates. The page count is read again on each pass of the loop.
	for (int i = 0; i < SingleBase<LevelDataManager>.Instance().CurLevelPageNum(); i++)
	{
		// The cast requires the list's default item to be a Com_guanka_list.
		var item = (UI_Com_guanka_list)m_List_guanka.AddItemFromPool();
		if (i == UserDataManager.User.page)
		{
			item.c_type.SetSelectedIndex(isMain ? 0 : 1);
		}
		else if (i < UserDataManager.User.page)
		{
			item.c_type.SetSelectedIndex(2);
		}
		else
		{
			item.c_type.SetSelectedIndex(3);
		}
	}
}
		public static UI_Com_main_guanka CreateInstance()
		{
			// This package is registered under the name 主界面, not under the namespace name. That
			// string has to match the loaded package.
			return (UI_Com_main_guanka)UIPackage.CreateObject("主界面","Com_main_guanka");
		}

	public UI_Com_main_guanka()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Controller 0 is bound first, then children 1 to 4 by index. Child 0 is left unnamed.
		c_type = GetControllerAt(0);
		m_List_guanka = (FairyGUI.GList)GetChildAt(1);
		m_tz_text = (FairyGUI.GTextField)GetChildAt(2);
		m_num_left = (UI_Com_main_guanka_title)GetChildAt(3);
		m_num_right = (UI_Com_main_guanka_title)GetChildAt(4);
		// OnCreate runs only after every field is bound, so it can use them.
		OnCreate();
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			// OnDispose runs after the observer is removed and before the base teardown, so the
			// children are still present while it runs.
			OnDispose();
			base.Dispose();
		}

		void OnDispose()
		{
		}
		void OnCreate()
		{
		}
	}
}
