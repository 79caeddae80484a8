/*
 * Pins down by example how StringUtil splits '#'-grouped, '='-separated numbers and joins pieces
 * with '#', and how TextSpliter wraps text to a field's width.
 */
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
        // A blank string gives no groups, while an empty group between two '#' must throw.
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

    [Fact]
    public void TextSpliterCutsLinesAsShown()
    {
        FairyGUI.GTextField field = new FairyGUI.GTextField();
        field.maxWidth = 36;   // three characters of size 12 a line
        Assert.Equal(new[] { "a&b", "<c" }, TextSpliter.inst.Split("a&b<c", field));
        // The expected first line holds four characters here, so the backslash before the bracket
        // takes no width, while in the next case the brackets count like letters.
        Assert.Equal(new[] { "x\\[y", "]z" }, TextSpliter.inst.Split("x\\[y]z", field));
        Assert.Equal(new[] { "[fo", "o]a" }, TextSpliter.inst.Split("[foo]a", field));
    }
}
