using System.Collections.Generic;

/// <summary>
/// Saved pendants: the one worn (0 for none) and the state of each one met.
/// </summary>
public class PendantData
{
    public int useId = 0;
    public Dictionary<int, PendantBean> have = new Dictionary<int, PendantBean>();
}
