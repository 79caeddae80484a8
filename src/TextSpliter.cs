/*
 * Breaks UBB-marked text into the lines a FairyGUI text field would show. Split lays the text out
 * in a hidden TextField that copies the target's format and width, then reads back each line's
 * character count. Parse walks the source text into three parallel per-character lists (shown
 * text, active tag and tag value) and cuts them at those counts. Unless raw is set, each character
 * with a valued tag is re-wrapped on its own, so every line carries its own markup. Parse keeps
 * the scanned text in the instance, so the shared inst must not run two Parse calls at once.
 */
using System.Collections.Generic;
using System.Text;
using FairyGUI;
using FairyGUI.Utils;

public class TextSpliter
{
    /// <summary>
    /// A single shared instance; its _text and _readPos fields hold state between steps of one
    /// Parse call.
    /// </summary>
    public static TextSpliter inst = new TextSpliter();

    private string _text;
    private int _readPos;
    /// <summary>
    /// Lists the tag names treated as markup and dropped from the character list; any other
    /// bracketed name stays as visible text.
    /// </summary>
    private HashSet<string> handlers = new HashSet<string>();

    public TextSpliter()
    {
        handlers.Add("url");
        handlers.Add("img");
        handlers.Add("b");
        handlers.Add("i");
        handlers.Add("u");
        handlers.Add("sup");
        handlers.Add("sub");
        handlers.Add("color");
        handlers.Add("font");
        handlers.Add("size");
        handlers.Add("align");
    }

    public List<string> Split(string text, GTextField textField, bool raw = false)
    {
        // The text is encoded for measuring only: the rendered line counts are of decoded
        // characters, so the plain text is parsed.
        string encoded = XMLUtils.EncodeString(text);

        // This TextField exists only to measure: it copies the target's format, autosize and
        // maxWidth so its line breaks match those of textField.
        TextField measure = new TextField();
        measure.textFormat = textField.textFormat;
        measure.autoSize = textField.autoSize;
        measure.maxWidth = textField.maxWidth;
        measure.htmlText = UBBParser.inst.Parse(encoded);

        List<int> lineLengths = new List<int>();
        // Each line's charCount becomes one cut length, and Parse relies on these counts lining up
        // with the per-character entries it builds.
        foreach (TextField.LineInfo line in measure.lines)
        {
            lineLengths.Add(line.charCount);
        }
        return Parse(text, lineLengths, raw);
    }

    public List<string> Parse(string text, List<int> split, bool raw = false)
    {
        List<string> chars = new List<string>();
        List<string> tags = new List<string>();
        List<string> values = new List<string>();
        _text = text;
        int pos = 0;
        int found;
        string tag = null;
        string value = null;
        StringBuilder buffer = null;

        // Only the most recent tag is tracked, not a nesting stack, and each iteration consumes
        // text up to and including one bracket run.
        while ((found = _text.IndexOf('[', pos)) != -1)
        {
            if (buffer == null)
                buffer = new StringBuilder();

            // A backslash before '[' makes it a literal bracket.
            if (found > 0 && _text[found - 1] == '\\')
            {
                // The text before the backslash is added without the backslash itself, which is
                // why the length is found - pos - 1.
                AddChars(chars, tags, values, _text.Substring(pos, found - pos - 1), tag, value);
                // The bracket stays escaped in the lines, as one shown character.
                chars.Add("\\[");
                tags.Add(tag);
                values.Add(value);
                buffer.Append(_text, pos, found - pos - 1);
                buffer.Append('[');
                pos = found + 1;
                continue;
            }

            AddChars(chars, tags, values, _text.Substring(pos, found - pos), tag, value);
            buffer.Append(_text, pos, found - pos);
            // pos rests on the '[' so that, if no ']' follows, the tail added after the loop
            // starts at the bracket; for example, "abc[def" yields a, b, c and then "[def" as
            // plain characters.
            pos = found;

            found = _text.IndexOf(']', pos);
            if (found == -1)
                break;

            // "[]" is kept as literal text.
            if (found == pos + 1)
            {
                AddChars(chars, tags, values, "[]", tag, value);
                buffer.Append(_text, pos, 2);
                pos = found + 1;
                continue;
            }

            // A closing tag such as [/color] skips its '/', so it sets tag to "color" with a null
            // value, and the characters after it are emitted plain.
            int nameStart = _text[pos + 1] == '/' ? pos + 2 : pos + 1;
            tag = _text.Substring(nameStart, found - nameStart);
            _readPos = found + 1;
            value = null;
            int equalsAt = tag.IndexOf('=');
            if (equalsAt != -1)
            {
                value = tag.Substring(equalsAt + 1);
                tag = tag.Substring(0, equalsAt);
            }
            // Lower-casing lets "[COLOR=red]" match the "color" handler.
            tag = tag.ToLower();
            if (!handlers.Contains(tag))
            {
                // An unknown tag keeps its whole bracketed text as visible characters, with empty
                // tag and value so they are not re-wrapped.
                AddChars(chars, tags, values, _text.Substring(pos, found - pos + 1), "", "");
                buffer.Append(_text, pos, found - pos + 1);
            }
            pos = _readPos;
        }

        List<string> lines = new List<string>();
        int start = 0;
        // A null buffer means no '[' was seen, so the lines are cut straight from the text and the
        // lengths index _text directly.
        if (buffer == null)
        {
            buffer = new StringBuilder();
            foreach (int length in split)
            {
                buffer.Clear();
                for (int i = start; i < start + length; i++)
                {
                    buffer.Append(_text[i]);
                }
                lines.Add(buffer.ToString());
                start += length;
            }
        }
        else
        {
            if (pos < _text.Length)
            {
                // Trailing text after the last tag is added with empty tag and value, so it is
                // never re-wrapped.
                AddChars(chars, tags, values, _text.Substring(pos), "", "");
                buffer.Append(_text, pos, _text.Length - pos);
            }

            foreach (int length in split)
            {
                buffer.Clear();
                for (int i = start; i < start + length; i++)
                {
                    // Characters with no value are copied as they are, and so are all characters
                    // in raw mode; this covers escaped brackets, which stay as "\[".
                    if (raw || string.IsNullOrEmpty(values[i]))
                    {
                        buffer.Append(chars[i]);
                    }
                    else
                    {
                        // Each character is wrapped separately; for example, 'a' under color=red
                        // becomes "[color=red]a[/color]", so a line can begin or end anywhere
                        // without leaving a tag open.
                        buffer.Append("[").Append(tags[i]).Append("=").Append(values[i]).Append("]");
                        buffer.Append(chars[i]);
                        buffer.Append("[/").Append(tags[i]).Append("]");
                    }
                }
                lines.Add(buffer.ToString());
                start += length;
            }
        }

        // Clearing _text drops the reference to the input once the lines are built.
        _text = null;
        return lines;
    }

    /// <summary>
    /// Adds one entry per char of segment to each of the three parallel lists, all with the same
    /// tag and value, so index i describes the same shown character in every list.
    /// </summary>
    private static void AddChars(List<string> chars, List<string> tags, List<string> values, string segment, string tag, string value)
    {
        foreach (char ch in segment)
        {
            chars.Add(ch.ToString());
            tags.Add(tag);
            values.Add(value);
        }
    }
}
