/*
 * Helpers for separated config strings: ConfMultStrSpliter parses '#'-separated groups of
 * '='-joined ints, and AppendStr joins pieces with a separator.
 */
using System.Collections.Generic;

public class StringUtil
{
    public static List<List<int>> ConfMultStrSpliter(string str)
    {
        List<List<int>> result = new List<List<int>>();
        if (string.IsNullOrWhiteSpace(str))
            return result;

        foreach (string group in str.Split('#'))
        {
            List<int> values = new List<int>();
            result.Add(values);
            // For example, "1=2#3" gives [[1,2],[3]]. Any non-integer part, including the empty
            // part in "1##2", makes int.Parse throw FormatException.
            foreach (string part in group.Split('='))
            {
                values.Add(int.Parse(part));
            }
        }
        return result;
    }

    public static void AppendStr(ref string allready, string addon, string spliter = "#")
    {
        if (string.IsNullOrEmpty(addon))
            return;

        // An empty target takes the addon alone; otherwise "a" plus "b" gives "a#b".
        allready = string.IsNullOrEmpty(allready) ? addon : allready + spliter + addon;
    }
}
