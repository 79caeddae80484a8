/// <summary>
/// The player's red-packet balance as the server last gave it.
/// </summary>
public class RedPacketData
{
    public long allMoney;
}
