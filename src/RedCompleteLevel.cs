/*
 * Maps each level to the set of pages already recorded, persisted as JSON by RedPackManager.
 */
using System.Collections.Generic;

public class RedCompleteLevel
{
	public Dictionary<int, HashSet<int>> data = new Dictionary<int, HashSet<int>>();
}
