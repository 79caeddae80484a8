using System.Collections.Generic;
using Xunit;

public class StringUtilTests
{
    [Fact]
    public void ConfMultStrSpliterSplitsGroupsAndValues()
    {
        List<List<int>> parsed = StringUtil.ConfMultStrSpliter("1=2#3=4=5");
        Assert.Equal(new[] { 1, 2 }, parsed[0]);
        Assert.Equal(new[] { 3, 4, 5 }, parsed[1]);
        Assert.Empty(StringUtil.ConfMultStrSpliter(" "));
        Assert.Throws<System.FormatException>(() => StringUtil.ConfMultStrSpliter("1##2"));
    }

    [Fact]
    public void AppendStrJoinsOnlyNonEmptySides()
    {
        string all = "";
        StringUtil.AppendStr(ref all, "a");
        StringUtil.AppendStr(ref all, "");
        StringUtil.AppendStr(ref all, "b");
        Assert.Equal("a#b", all);
    }
}
