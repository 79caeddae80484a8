public static class PlayerInfoUtils
{
    /// <summary>
    /// Asks the screens that show the player (level, gold, head) to show them again.
    /// </summary>
    public static void PlayerInfoRefresh()
    {
        NotificationCenter.DefaultCenter().PostNotification("update_currency");
    }
}
