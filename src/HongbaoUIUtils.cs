using ZhuJieMian;

public static class HongbaoUIUtils
{
    /// <summary>
    /// One item a red packet waiting in the container; the list hides when there is none.
    /// </summary>
    public static void RefreshHongbaoList(UI_Com_hongbao_list com)
    {
        int count = SingleBase<RedPackManager>.Instance().GetGameRedContainerCount();
        com.m_list.RemoveChildrenToPool();
        for (int i = 0; i < count; i++)
        {
            com.m_list.AddItemFromPool();
        }
        com.visible = count > 0;
    }
}
